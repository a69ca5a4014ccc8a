/*
 * Unlocks the 4-hit combo achievement through the shared exact-count combo logic.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/Combo4xAchievementScript")]
public class Combo4xAchievementScript : ComboAchievementBaseScript
{
    public Combo4xAchievementScript()
        : base(4)
    {
    }
}
