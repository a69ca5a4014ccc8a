/*
 * Unlocks the 7-hit combo achievement through the shared exact-count combo logic.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/Combo7xAchievementScript")]
public class Combo7xAchievementScript : ComboAchievementBaseScript
{
    public Combo7xAchievementScript()
        : base(7)
    {
    }
}
