/*
 * Unlocks the 12-hit combo achievement through the shared exact-count combo logic.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/Combo12xAchievementScript")]
public class Combo12xAchievementScript : ComboAchievementBaseScript
{
    public Combo12xAchievementScript()
        : base(12)
    {
    }
}
