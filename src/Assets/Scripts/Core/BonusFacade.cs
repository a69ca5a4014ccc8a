using System;
using System.Collections.Generic;
using System.Reflection;

using Skahal.Logging;
using Skahal.Reflection;
using UnityEngine;

/// <summary>
/// Facade for bonus.
/// </summary>
public static class BonusFacade
{
	private static Type[] s_bonusTypes;
	private static Dictionary<Type, int> s_bonusTypesCombatMaxInstances;
	private static Type[] s_notLimitedBonusTypes;

	/// <summary>
	/// Runs once before the first use of BonusFacade, so every list is built before any getter
	/// reads it.
	/// </summary>
	static BonusFacade()
	{
		CollectBonusTypes();
	}

	/// <summary>
	/// Gets the type of the random bonus.
	/// </summary>
	/// <returns>The random bonus type.</returns>
	public static Type GetRandomBonusType()
	{
		// The upper bound of Random.Range is exclusive for ints, so the index is always valid. An
		// empty array would throw.
		return s_bonusTypes[UnityEngine.Random.Range(0, s_bonusTypes.Length)];
	}

	/// <summary>
	/// Gets the type of the random not limited bonus.
	/// </summary>
	/// <returns>The random not limited bonus type.</returns>
	public static Type GetRandomNotLimitedBonusType()
	{
		return s_notLimitedBonusTypes[UnityEngine.Random.Range(0, s_notLimitedBonusTypes.Length)];
	}

	/// <summary>
	/// Counts the bonus.
	/// </summary>
	/// <returns>The bonus.</returns>
	public static int CountBonus()
	{
		return s_bonusTypes.Length;
	}

	/// <summary>
	/// Implementations of "IBonus" in the assembly.
	/// </summary>
	/// <returns></returns>
	public static Type[] GetBonusTypes()
	{
		// Returns the internal array, so changes to it are seen by every caller.
		return s_bonusTypes;
	}

	/// <summary>
	/// Gets the not limited bonus types.
	/// </summary>
	/// <returns>The not limited bonus types.</returns>
	public static Type[] GetNotLimitedBonusTypes()
	{
		return s_notLimitedBonusTypes;
	}

	/// <summary>
	/// Gets the combat max instances of a bonus.
	/// </summary>
	/// <returns>The combat max instances of a bonus type.</returns>
	/// <param name="bonusType">Bonus type.</param>
	public static int GetCombatMaxInstances(Type bonusType)
	{
		// Throws KeyNotFoundException for abstract types or types that do not implement IBonus.
		return s_bonusTypesCombatMaxInstances[bonusType];
	}

	private static void CollectBonusTypes()
	{
		SHLog.Debug("BonusFactory CollectBonusTypes initializing...");

		Type[] bonusImplementations = SHReflection.FindInterfaceImplementations(typeof(IBonus));
		
		s_bonusTypesCombatMaxInstances = new Dictionary<Type, int>();
		
		SHLog.Debug(bonusImplementations.Length+" IBonus implementations found.");

		List<Type> bonusTypes = new List<Type>();
		List<Type> notLimitedBonusTypes = new List<Type>();
		
		foreach (Type bonusType in bonusImplementations)
		{
			// Abstract types such as BonusByDamageBase cannot be instantiated, so they are left
			// out of every list.
			if (!bonusType.IsAbstract)
			{
				SHLog.Debug("Working on bonus type "+bonusType.Name);
				bonusTypes.Add(bonusType);
				
				var atts = bonusType.GetCustomAttributes(typeof(BonusFeaturesAttribute), true);
				// Every concrete bonus must carry BonusFeaturesAttribute, or atts[0] throws.
				// Inherited attributes count.
				var bonusFeature = (BonusFeaturesAttribute)atts[0];
				var combatMaxInstances = bonusFeature.CombatMaxInstances;

				s_bonusTypesCombatMaxInstances.Add(bonusType, combatMaxInstances);
				
				// int.MaxValue means unlimited. DoubleDamageBonus and RadarBonus land in the
				// not-limited list.
				if (combatMaxInstances == int.MaxValue)
				{
					notLimitedBonusTypes.Add(bonusType);
				}
			}
		}
		
		s_bonusTypes = bonusTypes.ToArray();
		s_notLimitedBonusTypes = notLimitedBonusTypes.ToArray();
	}
}
