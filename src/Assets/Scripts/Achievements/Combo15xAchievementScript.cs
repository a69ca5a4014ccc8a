/*
 * Unlocks the 15-hit combo achievement through the shared exact-count combo logic.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/Combo15xAchievementScript")]
public class Combo15xAchievementScript : ComboAchievementBaseScript
{
    public Combo15xAchievementScript()
        : base(15)
    {
    }
}
