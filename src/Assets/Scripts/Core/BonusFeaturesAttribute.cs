using System;

using UnityEngine;

/// <summary>
/// Specify bonus feature for use by the BonusFacade.
/// </summary>
public sealed class BonusFeaturesAttribute : Attribute
{
	/// <summary>
	/// Without an argument a bonus is unlimited, which puts it in the not-limited list.
	/// </summary>
	public BonusFeaturesAttribute() 
	{
		CombatMaxInstances = int.MaxValue;
	}
	
	public BonusFeaturesAttribute(int CombatMaxInstances) { this.CombatMaxInstances = CombatMaxInstances; }
	
	/// <summary>
	/// Gets or sets the combat max instances.
	/// </summary>
	/// <value>The combat max instances.</value>
	public int CombatMaxInstances { get; set; }
}
