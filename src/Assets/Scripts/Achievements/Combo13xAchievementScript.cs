/*
 * Unlocks the 13-hit combo achievement through the shared exact-count combo logic.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/Combo13xAchievementScript")]
public class Combo13xAchievementScript : ComboAchievementBaseScript
{
    public Combo13xAchievementScript()
        : base(13)
    {
    }
}
