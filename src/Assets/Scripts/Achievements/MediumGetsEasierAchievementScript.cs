/*
 * Advances its achievement through a victories-updated handler that only acts in single-player
 * games against the medium AI.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/MediumGetsEasierAchievementScript")]
public class MediumGetsEasierAchievementScript : AchievementBaseScript
{    
    public MediumGetsEasierAchievementScript() : base(GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.MediumGetsEasierID)
    {    
    }
    
    void OnMediumModeVictoriesCountUpdated()
    {
        var levelLoader = LevelLoaderScript.Instance;
        if (levelLoader.GameMode == GameMode.SinglePlayer &&
            levelLoader.SinglePlayerAILevel == SinglePlayerAILevel.Medium)
        {        
            // A first victory reports 50 percent and a second one unlocks. Any other count leaves
            // the achievement unchanged.
            if (StatsManagerScript.MediumModeVictoriesCount == 1)
            {
                UpdateAchievement(50);
            }
            else if (StatsManagerScript.MediumModeVictoriesCount == 2)
            {   
                Unlock();
            }
        }
    }
}
