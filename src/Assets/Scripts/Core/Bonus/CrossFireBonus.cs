using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// CrossFire bonus. Fires in a "x" in attack.
/// </summary>
[BonusFeatures(CombatMaxInstances=1)]
public class CrossFireBonus : BonusByFireBase
{
	/// <summary>
	/// Initializes a new instance of the <see cref="CrossFireBonus"/> class.
	/// </summary>
	public CrossFireBonus() : base(Globalization.Texts.CrossFireBonus) {}

	/// <summary>
	/// Gets the squares to fire.
	/// </summary>
	/// <returns>The squares to fire.</returns>
	/// <param name="hitSquare">Hit square.</param>
	protected override IList<SquareScript> GetSquaresToFire(SquareScript hitSquare) {
		return BoardScript.CurrentTargetBoardScript.GetSquaresNotHitAroundInSquarely(hitSquare);
	}
}
