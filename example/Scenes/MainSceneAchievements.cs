// MainScene: the achievement scripts, each on its own child of the persistent root, listening for what its methods answer.
using System;
using UnityEngine;

public static partial class Scenes
{
	// Their constructors read the version's achievement IDs, so they join once the version is set.
	private static void Achievements (Transform root)
	{
		// The achievements share one parent under the persistent root.
		Transform parent = New ("Achievements", root).transform;
		// These are the messages shared by the four achievements below that track sinkings.
		string[] sinking = { "OnBonusExecuted", "OnShipSank", "OnTurnChanging" };

		Achievement (parent, typeof(BattleholicAchievementScript), "OnBattlesPlayedCountUpdated");
		Achievement (parent, typeof(TheUndefeatedAchievementScript), "OnBattlesPlayedCountUpdated");
		Achievement (parent, typeof(EasyGetsEasierAchievementScript), "OnGameOver");
		Achievement (parent, typeof(MediumGetsEasierAchievementScript), "OnMediumModeVictoriesCountUpdated");
		Achievement (parent, typeof(HardGetsEasierAchievementScript), "OnHardModeVictoriesCountUpdated");
		Achievement (parent, typeof(BeginnersLuckAchievementScript), "OnGameOver");
		Achievement (parent, typeof(TimeAttackAchievementScript), "OnGameOver");
		Achievement (parent, typeof(WeAllLiveInAAchievementScript), "OnGameOver");
		Achievement (parent, typeof(OldSchoolAchievementScript), "OnBonusExecuted", "OnGameOver");
		Achievement (parent, typeof(PerfectAchievementScript), "OnTurnChanging", "OnGameOver");
		Achievement (parent, typeof(PvPSupremacyAchievementScript), "OnMultiplayerModeVictoriesCountUpdated");
		Achievement (parent, typeof(TreasureHunterAchievementScript), "OnBonusCaughtCountUpdated");
		// No messages are given here, so Achievement adds no receiver for this script.
		Achievement (parent, typeof(IAmInAchievementScript));
		Achievement (parent, typeof(GhostbusterAchievementScript), "OnShipSank");
		Achievement (parent, typeof(BullseyeAchievementScript), "OnBonusExecuted", "OnShipSank");
		Achievement (parent, typeof(CannonToKillAFlyAchievementScript), "OnBonusExecuted", "OnShipSank");
		Achievement (parent, typeof(CruiserExterminatorAchievementScript), sinking);
		Achievement (parent, typeof(AircraftCarrierExterminatorAchievementScript), sinking);
		Achievement (parent, typeof(InARow2xAchievementScript), sinking);
		Achievement (parent, typeof(InARow3xAchievementScript), sinking);

		// This makes thirteen types, Combo3xAchievementScript through Combo15xAchievementScript.
		// Each is looked up by name in the assembly that holds ComboAchievementBaseScript. A
		// missing name gives null, and script.Name then throws.
		for (int hits = 3; hits <= 15; hits++) {
			Achievement (parent, typeof(ComboAchievementBaseScript).Assembly.GetType ("Combo" + hits + "xAchievementScript"), "OnComboDone");
		}
	}

	private static void Achievement (Transform parent, Type script, params string[] messages)
	{
		// The child is named after the script's type and carries that script.
		GameObject go = New (script.Name, parent, script);

		// A receiver is added only when there are messages to register.
		if (messages.Length > 0) {
			Listen (go, messages);
		}
	}
}
