/*
 * Keeps one achievement's lock state per player in PlayerPrefs and reports its progress to the SGN
 * achievement manager. A derived component passes the achievement id to the constructor. Awake
 * removes the component if the achievement is already unlocked. Derived code calls
 * UpdateAchievement with a percentage: values under 100 report partial progress, and 100 or more
 * go through Unlock. Unlock clears the lock, reports 100 percent, removes the component and raises
 * a per-player unlocked count.
 */
using Skahal.Logging;
using UnityEngine;

public abstract class AchievementBaseScript : MonoBehaviour
{   
    private SGNAchievement m_achievement;
    
    protected AchievementBaseScript(string achievementId)
    {   
        ID = achievementId;
        m_achievement = new SGNAchievement(achievementId);
    }

    public string ID
    {
        get;
        private set;
    }
    
    public bool Locked
    {
        get
        {
            // The default of 1 means an achievement with no stored key reads as locked.
            return PlayerPrefs.GetInt(this.LockedPrefsKey, 1) == 1;
        }
        set
        {
            PlayerPrefs.SetInt(this.LockedPrefsKey, value ? 1 : 0);
        }
    }
    
    private string LockedPrefsKey
    {                
        get
        {
            // The key includes the player ID, so each player keeps a separate lock state for the
            // same achievement.
            return string.Format("SH_{0}_{1}_Locked", PlayerInfo.ID, m_achievement.ID);
        }    
    }
    
    public static int AchievementsUnlockedCount
    {
        get
        {
            return PlayerPrefs.GetInt(PlayerInfo.ID + "_AchievementsUnlockedCount", 0);
        }
        private set
        {
            PlayerPrefs.SetInt(PlayerInfo.ID + "_AchievementsUnlockedCount", value);
        }
    }
    
    void Awake()
    {
        if (!this.Locked)
        {
            var message = string.Format("The achievement '{0}' is already unlocked. The script will be destroyed.", GetType().Name);
            SHLog.Debug(message);
            // Removes the component at once, so an achievement that is already unlocked does not
            // react to any later messages.
            DestroyImmediate(this);
        }
    }
    
    public void Unlock()
    {
        // The Locked check turns repeated calls into no-ops, so the unlocked count rises only once
        // per achievement per player.
        if (this.Locked)
        {
            SHLog.Debug("==== Unlocking {0}...", m_achievement.ID);
            Locked = false;
            SGN.UIManager.AllowNotifications = true;
            m_achievement.Percent = 100f;
            SGN.AchievementManager.UpdateAchievement(m_achievement);
            Destroy(this);
            // Unity defers Destroy until the end of the frame, so these lines still run.
            AchievementsUnlockedCount++;
            SHLog.Debug("==== {0} unlocked.", m_achievement.ID);            
        }
    }
    
    protected void UpdateAchievement(int percentDone)
    {
        // For example, 50 reports 50 percent, while 100 or 150 both unlock.
        if (percentDone < 100)
        {
            m_achievement.Percent = percentDone;            
            SGN.AchievementManager.UpdateAchievement(m_achievement);
        }
        else
        {
            this.Unlock();
        }
    }
        
}
