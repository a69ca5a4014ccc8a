/*
 * A weaker NPCHardAI. Deployment only calls Initialize, and each shot is a random pick from the
 * first eighth of the ordered squares. Bonuses are spent with little effect. Most execute the
 * current enemy bonus and fire normally, the force field lands on a random not-hit square of the
 * enemy board, and the multi-fire and teleguided bonuses are executed without a shot from here.
 */
using UnityEngine;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

public class NPCEasyAI : NPCHardAI
{   
	public override void DeployArmada ()
	{
		Initialize ();
	}

	protected override SquareAIInfo GetBestSquareToFire ()
	{
		List<SquareAIInfo> orderedSquares	= GetSquaresOrdered ();
		
		//Create a base of 12.5% of total squares of board and pick just this base to fire
		return orderedSquares [Random.Range (0, orderedSquares.Count / 8)];
	}
	
	protected override void UseDoubleDamageBonus (IBonus bonus, NPCInputInfo input)
	{
		BonusBarController.EnemyBonusBarController.ExecuteCurrentBonus ();
		Fire (input);
	}
	
	protected override void UseForceFieldBonus (ForceFieldBonus bonus, NPCInputInfo input)
	{
		BonusBarController.EnemyBonusBarController.ExecuteCurrentBonus ();
		
		IList<SquareScript> squaresNotHit = (BoardScript.EnemyBoardScript.GetSquaresNotHit ());
		// Random.Range's integer upper bound is exclusive, so any not-hit square on the enemy
		// board can be chosen.
		ForceFieldBonus.CreateForceField (squaresNotHit [Random.Range (0, squaresNotHit.Count)]);
		
		Fire (input);
	}
	
	protected override void UseRadarBonus (RadarBonus radarBonus, NPCInputInfo input)
	{
		BonusBarController.EnemyBonusBarController.ExecuteCurrentBonus ();
		Fire (input);
	}

	protected override void UseMultiFireBonus (MultiFireBonus multiFireBonus, NPCInputInfo input)
	{
		BonusBarController.EnemyBonusBarController.ExecuteCurrentBonus ();
	}

	protected override void UseGhostShipBonus (GhostShipBonus bonus, NPCInputInfo input)
	{
		BonusBarController.EnemyBonusBarController.ExecuteCurrentBonus ();
		Fire (input);
	}

	protected override void UseTeleguidedBonus (TeleguidedBonus teleguidedBonus, NPCInputInfo input)
	{
		BonusBarController.EnemyBonusBarController.ExecuteCurrentBonus ();
	}
}
