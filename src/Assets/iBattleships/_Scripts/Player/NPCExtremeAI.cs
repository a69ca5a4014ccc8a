using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A stronger NPCHardAI. When the base choice holds no ship and RandomHelper.NextBool returns true,
/// the shot moves to a random not-free, not-hit square of the player's board around that choice.
/// </summary>
public class NPCExtremeAI : NPCHardAI 
{
	protected override SquareAIInfo GetBestSquareToFire ()
	{
		SquareAIInfo info	= base.GetBestSquareToFire ();

		if (info.Script.Ship == null && RandomHelper.NextBool ()) {
			BoardScript board					= BoardScript.PlayerBoardScript;

			IList<SquareScript> squaresNotFreeAndNotHit		= board.GetSquaresNotFreeAndNotHitAroundInSquarely (info.Script);

			// If no such square lies around the choice, the pick comes from the whole board.
			if (squaresNotFreeAndNotHit.Count == 0) {
				squaresNotFreeAndNotHit						= board.GetSquaresNotFreeAndNotHit ();
			}

			info		= new SquareAIInfo ();
			info.Script	= squaresNotFreeAndNotHit [Random.Range (0, squaresNotFreeAndNotHit.Count)];
			info.Square	= info.Script.gameObject;
		}

		return info;
	}
}
