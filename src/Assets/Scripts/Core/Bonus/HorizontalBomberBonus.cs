using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// HorizontalBomber bonus. Fires in the square hit and in the squares horizontally.
/// </summary>
[BonusFeatures(CombatMaxInstances=1)]
public class HorizontalBomberBonus : BonusByFireBase
{
	/// <summary>
	/// Initializes a new instance of the <see cref="HorizontalBomberBonus"/> class.
	/// </summary>
	public HorizontalBomberBonus() : base(Globalization.Texts.HorizontalBomberBonus) {}

	/// <summary>
	/// Gets the squares to fire.
	/// </summary>
	/// <returns>The squares to fire.</returns>
	/// <param name="hitSquare">Hit square.</param>
	protected override IList<SquareScript> GetSquaresToFire (SquareScript hitSquare) 
	{
		return BoardScript.CurrentTargetBoardScript.GetSquaresNotHitHorizontalLine(hitSquare);
	}
}
