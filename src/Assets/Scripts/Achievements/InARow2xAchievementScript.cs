/*
 * Unlocks the two-in-a-row achievement through the shared sink-count logic.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/InARow2xAchievementScript")]
public class InARow2xAchievementScript : InARowAchievementBaseScript
{	
	public InARow2xAchievementScript() : base(2)
	{ 
	}
}
