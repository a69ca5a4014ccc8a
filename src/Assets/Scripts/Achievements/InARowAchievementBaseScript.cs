/*
 * Counts ships sunk on the player's turn and unlocks when the count reaches the configured number.
 * The count restarts on every bonus and every turn change.
 */
using iBattleships.Versioning;
using UnityEngine;


public abstract class InARowAchievementBaseScript : AchievementBaseScript
{	
	private int m_shipsInARow;
	
	private int m_shipsSankCount;
	
	public InARowAchievementBaseScript(int shipsInARow) :
		base(GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.GetInARowID(shipsInARow))
	{
		m_shipsInARow = shipsInARow;
	}
	
	void OnBonusExecuted()
	{
		m_shipsSankCount = 0;
	}
	
	void OnShipSank(GameObject ship)
	{
		if (PlayerScript.Instance.IsMyTurn)
		{
			m_shipsSankCount++;
			// Equality fires once on reaching the target; a later sink in the same streak does not
			// re-trigger.
			if (m_shipsSankCount == m_shipsInARow)
			{
				Unlock();
			}							
		}
	}
	
	void OnTurnChanging()
	{
		m_shipsSankCount = 0;
	}
}
