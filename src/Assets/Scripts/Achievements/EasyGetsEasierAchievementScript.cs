/*
 * Unlocks the easy gets easier achievement when the player wins a single-player game against the
 * Easy AI level.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/EasyGetsEasierAchievementScript")]
public class EasyGetsEasierAchievementScript : AchievementBaseScript
{    
    public EasyGetsEasierAchievementScript() : base(GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.EasyGetsEasierID)
    {    
    }
    
    void OnGameOver(bool playerHasWon)
    {
        var levelLoader = LevelLoaderScript.Instance;
        if (playerHasWon && levelLoader.GameMode == GameMode.SinglePlayer &&
            levelLoader.SinglePlayerAILevel == SinglePlayerAILevel.Easy)
        {
            this.Unlock();
        }
    }
}
