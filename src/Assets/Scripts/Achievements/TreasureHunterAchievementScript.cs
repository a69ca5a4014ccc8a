/*
 * Tracks caught bonuses toward the treasure hunter achievement and unlocks it at 50, counting
 * updates only on the player's turn.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/Treasure Hunter Achievement Script")]
public class TreasureHunterAchievementScript : AchievementBaseScript
{	
	public TreasureHunterAchievementScript() : base(GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.TreasureHunterID)
	{
	}
	
	void OnBonusCaughtCountUpdated()
	{
		if (PlayerScript.Instance.IsMyTurn)
		{
			// Unlocks at 50 or more; below that the count is doubled, so 20 caught reports 40.
			if (StatsManagerScript.BonusCaughtCount >= 50)
			{
				this.Unlock();
			}
			else
			{
				this.UpdateAchievement(StatsManagerScript.BonusCaughtCount * 2);
			}
		}
	}
}
