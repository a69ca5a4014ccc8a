/*
 * Unlocks the 6-hit combo achievement through the shared exact-count combo logic.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/Combo6xAchievementScript")]
public class Combo6xAchievementScript : ComboAchievementBaseScript
{
    public Combo6xAchievementScript()
        : base(6)
    {
    }
}
