using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// VerticalBomber bonus. Fires in a square vertical line.
/// </summary>
[BonusFeatures(CombatMaxInstances=1)]
public class VerticalBomberBonus : BonusByFireBase
{
	/// <summary>
	/// Initializes a new instance of the <see cref="VerticalBomberBonus"/> class.
	/// </summary>
	public VerticalBomberBonus() : base(Globalization.Texts.VerticalBomberBonus) {}

	/// <summary>
	/// Gets the squares to fire.
	/// </summary>
	/// <returns>The squares to fire.</returns>
	/// <param name="hitSquare">Hit square.</param>
	protected override IList<SquareScript> GetSquaresToFire(SquareScript hitSquare) {
		// Returns only squares not yet hit on the vertical line through hitSquare, taken from the
		// current target board.
		return BoardScript.CurrentTargetBoardScript.GetSquaresNotHitVerticalLine(hitSquare);
	}
}
