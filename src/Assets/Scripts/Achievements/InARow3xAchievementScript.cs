/*
 * Unlocks the three-in-a-row achievement through the shared sink-count logic.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/InARow3xAchievementScript")]
public class InARow3xAchievementScript : InARowAchievementBaseScript
{	
	public InARow3xAchievementScript() : base(3)
	{   
	}
}
