/*
 * Gives a square a random bonus type, chosen on first use, and announces it when the square is
 * hit, unless a ship was hit this turn. Static counters, one set for the player's board and one
 * for the other, cap how often each type is drawn; OnBonusDeployed clears both.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Catch a bonus when player hit the square where it is
/// </summary>
[RequireComponent(typeof(SquareScript))]
public class BonusCatcherScript : MonoBehaviour
{
	private static Dictionary<Type, int> s_playerBonusTypesCounters = new Dictionary<Type, int>();
	private static Dictionary<Type, int> s_enemyBonusTypesCounters = new Dictionary<Type, int>();
	private string m_bonusType;

	/// <summary>
	/// The type of the bonus.
	/// </summary>
	public string BonusType
	{
		get
		{
			// The type is drawn only once and then kept, so later reads return the same type.
			if(m_bonusType == null)
			{
				SquareScript       square               = GetComponent<SquareScript>();
				
				if (square.Board.GetInstanceID() == BoardScript.PlayerBoard.GetInstanceID())
				{
					m_bonusType = GetBonusType(s_playerBonusTypesCounters);
				}
				else
				{
					m_bonusType = GetBonusType(s_enemyBonusTypesCounters);
				}
			}
			return m_bonusType;
		}
		set
		{
			m_bonusType = value;
		}
	}

	private void OnBonusDeployed()
	{
		s_playerBonusTypesCounters.Clear();
		s_enemyBonusTypesCounters.Clear();
	}

	private void OnHit()
	{
		if (!ShipScript.HasAnyShipHitInThisTurn)
		{
			Messenger.Send("OnBonusCaught", BonusType);
		}
	}

	private string GetBonusType(Dictionary<Type, int> bonusTypesCounters)
	{
		var bonusType = BonusFacade.GetRandomBonusType();
		
		if (!bonusTypesCounters.ContainsKey(bonusType))
		{
			bonusTypesCounters.Add(bonusType, 0);
		}
		
		var count = bonusTypesCounters[bonusType];
		
		// Example: CrossFireBonus allows one instance, so its first draw on a board stores 1, and
		// a later draw on that board finds 1 and takes another type instead.
		if (count >= BonusFacade.GetCombatMaxInstances(bonusType))
		{
			bonusType = BonusFacade.GetRandomNotLimitedBonusType();
		}
		
		bonusTypesCounters[bonusType] = ++count;
		return bonusType.FullName;
	}
}
