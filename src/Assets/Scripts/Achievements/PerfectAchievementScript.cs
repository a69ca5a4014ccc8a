/*
 * Unlocks the perfect achievement when the player wins without any own turn that ended without
 * hitting a ship.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/PerfectAchievementScript")]
public class PerfectAchievementScript : AchievementBaseScript
{    
	private bool m_hasHitWater;
	
	public PerfectAchievementScript() : base(GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.PerfectID)
	{       
	}
	
	void OnTurnChanging()
	{
		// A turn of the player's that ends with no ship hit marks the game as imperfect.
		if (PlayerScript.Instance.IsMyTurn && !ShipScript.HasAnyShipHitInThisTurn)
		{
			m_hasHitWater = true;
		}
	}
	
	void OnGameOver(bool playerHasWon)
	{		
		if (playerHasWon && !m_hasHitWater)
		{
			this.Unlock();
		}
	}
}
