/*
 * Unlocks the 8-hit combo achievement through the shared exact-count combo logic.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/Combo8xAchievementScript")]
public class Combo8xAchievementScript : ComboAchievementBaseScript
{
    public Combo8xAchievementScript()
        : base(8)
    {
    }
}
