/*
 * Reports progress toward the PvP supremacy achievement as twice the multiplayer victory count,
 * but only while the game mode is Multiplayer.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/PvPSupremacyAchievementScript")]
public class PvPSupremacyAchievementScript : AchievementBaseScript
{	
	public PvPSupremacyAchievementScript() : base(GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.PvPSupremacyID)
	{	
	}
	
	void OnMultiplayerModeVictoriesCountUpdated()
	{
		if (LevelLoaderScript.Instance.GameMode == GameMode.Multiplayer)
		{
			// For example, 10 victories reports 20.
			this.UpdateAchievement(StatsManagerScript.MultiplayerModeVictoriesCount * 2);
		}
	}
}
