/*
 * Makes a weaker opponent by reusing NPCHardAI's scoring with looser choices. Ships may touch more
 * before a redeploy, and shots come from the first twelfth of the sorted list. Most bonuses are
 * spent at once, without the hard rules. Using the teleguided bonus sets no flag, so the column
 * exclusion never happens.
 */
using System;
using UnityEngine;

public class NPCMediumAI : NPCHardAI
{

		public NPCMediumAI ()
		{}

		public override void DeployArmada ()
		{
				Initialize ();
				RedeployUntilLessThanCollisionPoints (5);
		}

		protected override SquareAIInfo GetBestSquareToFire ()
		{
				var orderedSquares = GetSquaresOrdered ();
				// Example: 96 entries give a range of 8, so the shot is one of the first eight in
				// sort order. Fewer than 12 entries give 0, and Random.Range(0, 0) returns 0.
				var range = orderedSquares.Count / 12;
				return orderedSquares [UnityEngine.Random.Range (0, range)];
		}

		protected override void UseDoubleDamageBonus (IBonus bonus, NPCInputInfo input)
		{
				BonusBarController.EnemyBonusBarController.ExecuteCurrentBonus ();
				Fire (input);
		}

		protected override void UseForceFieldBonus (ForceFieldBonus bonus, NPCInputInfo input)
		{
				BonusBarController.EnemyBonusBarController.ExecuteCurrentBonus ();

				// Shields a random not-hit square of its own board, whatever the smoke or the
				// player's bonus.
				var squarePossibilities = BoardScript.EnemyBoardScript.GetSquaresNotHit ();
				ForceFieldBonus.CreateForceField (squarePossibilities [UnityEngine.Random.Range (0, squarePossibilities.Count)]);
				Fire (input);
		}

		protected override void UseRadarBonus (RadarBonus radarBonus, NPCInputInfo input)
		{
				base.UseRadarBonus (radarBonus, input);
		}

		protected override void UseMultiFireBonus (MultiFireBonus multiFireBonus, NPCInputInfo input)
		{
				base.UseMultiFireBonus (multiFireBonus, input);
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
