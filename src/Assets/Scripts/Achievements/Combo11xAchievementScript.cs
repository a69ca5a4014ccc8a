/*
 * Unlocks the 11-hit combo achievement through the shared exact-count combo logic.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/Combo11xAchievementScript")]
public class Combo11xAchievementScript : ComboAchievementBaseScript
{
    public Combo11xAchievementScript()
        : base(11)
    {
    }
}
