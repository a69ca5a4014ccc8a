/*
 * Unlocks the time attack achievement when the player wins before the combat timer reaches 600.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/TimeAttackAchievementScript")]
public class TimeAttackAchievementScript : AchievementBaseScript
{	
	public TimeAttackAchievementScript() : base(GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.TimeAttackID)
	{	
	}
	
	void OnGameOver(bool playerHasWon)
	{
		// A strict less-than, so a win at exactly 600 does not unlock.
		if (playerHasWon && CombatInfoScript.Instance.TimeSinceCombatStart < 600)
		{
			this.Unlock();
		}
	}
}
