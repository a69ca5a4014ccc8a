/*
 * Unlocks an achievement when an extermination bonus used on the player's turn sinks a ship of the
 * given total hits that had no hits before. OnBonusExecuted takes a snapshot of the untouched
 * ships, OnShipSank checks it, and OnTurnChanging clears the flag so that only the same turn
 * counts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class FullShipExterminatorBaseScript : AchievementBaseScript
{
    private bool m_hasUsedExterminationBonus;
    /// <summary>
    /// Filled only when the flag is set, so OnShipSank reads it only after a snapshot.
    /// </summary>
    private IList<ShipScript> m_shipsNotHit;
    private int m_totalExpectedShipHits;
    
    public FullShipExterminatorBaseScript(string achievementId, int totalExpectedShipHits) : base(achievementId)
    {    
        this.m_totalExpectedShipHits = totalExpectedShipHits;
    }
    
    void OnBonusExecuted(BonusBase bonus)
    {
        // FullDamageBonus or any BonusByFireBase subtype counts; any other bonus clears the flag.
        m_hasUsedExterminationBonus = PlayerScript.Instance.IsMyTurn && (bonus is FullDamageBonus || bonus is BonusByFireBase);
        if (m_hasUsedExterminationBonus)
        {
            m_shipsNotHit = BoardScript.EnemyBoardScript.GetShipsNotHitWithTotalHits(this.m_totalExpectedShipHits);
        }
    }
    
    void OnShipSank(GameObject ship)
    {
        if (m_hasUsedExterminationBonus)
        {
            foreach (ShipScript item in m_shipsNotHit)
            {   
                // A ship from the snapshot with no hits left means it went from untouched to sunk
                // in this turn; the first one found is enough.
                if (item.RemainingHits == 0)
                {
                    Unlock();
                    return;
                }
            }            
        }
    }
    
    void OnTurnChanging()
    {
        m_hasUsedExterminationBonus = false;
    }
    
    
}
