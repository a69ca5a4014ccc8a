/*
 * Extends the base menu strategy with the world ranking and achievements views.
 */
using UnityEngine;

namespace iBattleships.Menu.Strateties
{
    public interface IScoreMenuStrategy
        : IMenuStrategy
    {
        void ShowWorldRanking();
        void ShowAchievements();
    }
}
