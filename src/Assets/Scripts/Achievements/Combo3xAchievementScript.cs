/*
 * Unlocks the 3-hit combo achievement through the shared exact-count combo logic.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/Combo3xAchievementScript")]
public class Combo3xAchievementScript : ComboAchievementBaseScript
{
    public Combo3xAchievementScript()
        : base(3)
    {
    }
}
