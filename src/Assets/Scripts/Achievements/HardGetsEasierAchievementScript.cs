/*
 * Reports progress toward the hard gets easier achievement from Hard-level victories and unlocks
 * it at the third win, only while playing single player against Hard.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/HardGetsEasierAchievementScript")]
public class HardGetsEasierAchievementScript : AchievementBaseScript
{    
    public HardGetsEasierAchievementScript() : base(GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.HardGetsEasierID)
    {    
    }
    
    void OnHardModeVictoriesCountUpdated()
    {
        var levelLoader = LevelLoaderScript.Instance;
        if (levelLoader.GameMode == GameMode.SinglePlayer &&
            levelLoader.SinglePlayerAILevel == SinglePlayerAILevel.Hard)
        {
            // Exactly three unlocks; below that the count times 33 is reported, so one win gives
            // 33 and two give 66.
            if (StatsManagerScript.HardModeVictoriesCount == 3)
            {
                Unlock();
            }
            else
            {
                UpdateAchievement(StatsManagerScript.HardModeVictoriesCount * 33);
            }
        }
    }
}
