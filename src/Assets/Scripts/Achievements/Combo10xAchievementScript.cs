/*
 * Unlocks the 10-hit combo achievement through the shared exact-count combo logic.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/Combo10xAchievementScript")]
public class Combo10xAchievementScript : ComboAchievementBaseScript
{
    public Combo10xAchievementScript()
        : base(10)
    {
    }
}
