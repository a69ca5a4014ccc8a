/*
 * Unlocks the 14-hit combo achievement through the shared exact-count combo logic.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/Combo14xAchievementScript")]
public class Combo14xAchievementScript : ComboAchievementBaseScript
{
    public Combo14xAchievementScript()
        : base(14)
    {
    }
}
