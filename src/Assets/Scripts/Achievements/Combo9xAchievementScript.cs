/*
 * Unlocks the 9-hit combo achievement through the shared exact-count combo logic.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/Combo9xAchievementScript")]
public class Combo9xAchievementScript : ComboAchievementBaseScript
{
    public Combo9xAchievementScript()
        : base(9)
    {
    }
}
