/*
 * Unlocks a combo achievement when the player lands a combo of exactly the configured hit count on
 * their own turn.
 */
using iBattleships.Versioning;
using UnityEngine;


public abstract class ComboAchievementBaseScript : AchievementBaseScript
{
    private int m_comboHits;
    
    protected ComboAchievementBaseScript(int comboHits) :
        base(GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.GetComboID(comboHits))
    {
        m_comboHits = comboHits;
    }
    
    void OnComboDone(int comboHits)
    {
        // An equality test, not at least, so a 5-hit combo does not unlock the 4-hit achievement.
        if (m_comboHits == comboHits && PlayerScript.Instance.IsMyTurn)
        {
            Unlock();
        }
    }
    
}
