/*
 * Unlocks the beginner's luck achievement when the player wins a single-player game against the
 * Hard AI level; any other mode, level or a loss does nothing.
 */
using iBattleships.Versioning;
using UnityEngine;


[AddComponentMenu("iBattleships/Scores/BeginnersLuckAchievementScript")]
public class BeginnersLuckAchievementScript : AchievementBaseScript
{    
    public BeginnersLuckAchievementScript() : base(GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.BeginnersLuckID)
    {    
    }
    
    void OnGameOver(bool playerHasWon)
    {
        var levelLoader = LevelLoaderScript.Instance;
        if (playerHasWon && levelLoader.GameMode == GameMode.SinglePlayer &&
            levelLoader.SinglePlayerAILevel == SinglePlayerAILevel.Hard)
        {
            this.Unlock();
        }
    }
}
