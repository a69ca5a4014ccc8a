/*
 * Reports progress toward the undefeated achievement as ten times the current streak of continuous
 * victories each time the battle count updates.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/TheUndefeatedAchievementScript")]
public class TheUndefeatedAchievementScript : AchievementBaseScript
{	
	public TheUndefeatedAchievementScript() : base(GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.TheUndefeatedID)
	{      
	}
	
	void OnBattlesPlayedCountUpdated()
	{
		// For example, a streak of 3 reports 30.
		this.UpdateAchievement(StatsManagerScript.ContinuousVictories * 10);
	}
}
