/*
 * Tracks progress toward the battleholic achievement from the victories summed across the three
 * single-player levels and multiplayer.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/BattleholicAchievementScript")]
public class BattleholicAchievementScript : AchievementBaseScript
{    
    public BattleholicAchievementScript() : base(GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.BattleHolicID)
    {         
    }
    
    /// <summary>
    /// Summed fresh on each read from the four StatsManagerScript victory counters.
    /// </summary>
    private int Victories
    {
        get
        {
            return StatsManagerScript.EasyModeVictoriesCount + StatsManagerScript.MediumModeVictoriesCount + StatsManagerScript.HardModeVictoriesCount + StatsManagerScript.MultiplayerModeVictoriesCount;
        }
    }
    
    /// <summary>
    /// Unlocks at exactly 50 victories and otherwise reports twice the total, so 20 victories
    /// reports 40.
    /// </summary>
    public void OnBattlesPlayedCountUpdated()
    {
        if (this.Victories == 50)
        {
            Unlock();
        }
        else
        {
            UpdateAchievement(this.Victories * 2);
        }
    }
    
}
