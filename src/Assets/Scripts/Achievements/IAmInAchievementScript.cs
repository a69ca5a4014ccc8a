/*
 * Unlocks its achievement on the first level load during which the level loader reports
 * multiplayer mode.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/I Am In Achievement Script")]
public class IAmInAchievementScript : AchievementBaseScript
{
	public IAmInAchievementScript() : base(GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.IAmInID)
	{	
	}
	
	void OnLevelWasLoaded(int level)
	{		
		if (LevelLoaderScript.Instance.GameMode == GameMode.Multiplayer)
		{
			this.Unlock();
		}
	}
}
