using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NPCExtremeAI : NPCHardAI 
{
	protected override SquareAIInfo GetBestSquareToFire ()
	{
		SquareAIInfo info	= base.GetBestSquareToFire ();

		if (info.Script.Ship == null && RandomHelper.NextBool ()) {
			BoardScript board					= BoardScript.PlayerBoardScript;

			IList<SquareScript> squaresFree		= board.GetSquaresNotFreeAndNotHitAroundInSquarely (info.Script);

			if (squaresFree.Count == 0) {
				squaresFree						= board.GetSquaresNotFreeAndNotHit ();
			}

			info		= new SquareAIInfo ();
			info.Script	= squaresFree [Random.Range (0, squaresFree.Count)];
			info.Square	= info.Script.gameObject;
		}

		return info;
	}
}
