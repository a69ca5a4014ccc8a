/*
 * Unlocks the 5-hit combo achievement through the shared exact-count combo logic.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/Combo5xAchievementScript")]
public class Combo5xAchievementScript : ComboAchievementBaseScript
{
    public Combo5xAchievementScript()
        : base(5)
    {
    }
}
