/*
 * Unlocks the cannon to kill a fly achievement when the player's horizontal bomber bonus sinks a
 * Submarine while removing only one remaining hit from the enemy's real ships.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/CannonToKillAFlyAchievementScript")]
public class CannonToKillAFlyAchievementScript : AchievementBaseScript
{
    private bool m_hasUsedHorizontalBomberBonus;
    /// <summary>
    /// Remaining hits on the enemy's real ships, captured when the player's horizontal bomber bonus
    /// runs.
    /// </summary>
    private int m_remainingHitsBeforeFire;
    
    public CannonToKillAFlyAchievementScript() : base(GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.CannonToKillAFlyID)
    {    
    }
    
    void OnBonusExecuted(BonusBase bonus)
    {
        // Any later bonus overwrites this flag, so only the most recent bonus counts.
        m_hasUsedHorizontalBomberBonus = PlayerScript.Instance.IsMyTurn && bonus is HorizontalBomberBonus;
        if (m_hasUsedHorizontalBomberBonus)
        {
            m_remainingHitsBeforeFire = BoardScript.EnemyBoardScript.GetRemainingHitsOfRealShips();
        }
    }
    
    void OnShipSank(GameObject ship)
    {
        // All three conditions must hold; for example 12 remaining before the bonus and 11 now,
        // with a Submarine sunk, unlocks.
        if (
            m_hasUsedHorizontalBomberBonus &&
            ShipScript.GetModel(ship) == ShipModel.Submarine &&
            m_remainingHitsBeforeFire - 1 == BoardScript.EnemyBoardScript.GetRemainingHitsOfRealShips()
        )
        {
            this.Unlock();
        }
    }
}
