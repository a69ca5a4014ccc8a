/*
 * Unlocks the bullseye achievement when the player's own double damage bonus sinks a Destroyer
 * while removing exactly two remaining hits from the enemy's real ships.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/BullseyeAchievementScript")]
public class BullseyeAchievementScript : AchievementBaseScript
{
    private bool m_hasUsedDoubleDamageInThisTurn;
    private int m_remainingHitsBeforeFire;
    
    public BullseyeAchievementScript() : base(GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.BullseyeID)
    {    
    }
    
    void OnBonusExecuted(BonusBase bonus)
    {
        // Reassigned on every bonus, so any other bonus or an enemy bonus clears a pending double
        // damage.
        m_hasUsedDoubleDamageInThisTurn = PlayerScript.Instance.IsMyTurn && bonus is DoubleDamageBonus;
        if (m_hasUsedDoubleDamageInThisTurn)
        {
            // Snapshot compared in OnShipSank; for example 17 before and 15 after is a drop of
            // exactly two.
            m_remainingHitsBeforeFire = BoardScript.EnemyBoardScript.GetRemainingHitsOfRealShips();
        }
    }
    
    void OnShipSank(GameObject ship)
    {
        if (
            m_hasUsedDoubleDamageInThisTurn &&
            m_remainingHitsBeforeFire - 2 == BoardScript.EnemyBoardScript.GetRemainingHitsOfRealShips() &&
            ShipScript.GetModel(ship) == ShipModel.Destroyer)
        {
            this.Unlock();
        }
    }
}
