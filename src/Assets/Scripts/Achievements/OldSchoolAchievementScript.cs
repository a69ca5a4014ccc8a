/*
 * Unlocks the old school achievement for a win against the Hard AI in single player with no bonus
 * used on the player's turn.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/OldSchoolAchievementScript")]
public class OldSchoolAchievementScript : AchievementBaseScript
{	
	private bool m_hasUsedBonus;
	
	public OldSchoolAchievementScript() : base(GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.OldSchoolID)
	{	
	}
	
	void OnBonusExecuted()
	{
		if (PlayerScript.Instance.IsMyTurn)
		{
			// Only this class sets the flag, and only to true, so one bonus rules out the unlock.
			m_hasUsedBonus = true;
		}
	}
	
	void OnGameOver(bool playerHasWon)
	{
		var levelLoader = LevelLoaderScript.Instance;
		if (playerHasWon && !m_hasUsedBonus && levelLoader.GameMode == GameMode.SinglePlayer &&
			levelLoader.SinglePlayerAILevel == SinglePlayerAILevel.Hard)
		{
			this.Unlock();
		}
	}
}
