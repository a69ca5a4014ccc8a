/*
 * Loading strategy contract: Initialize and Destroy bracket its lifetime; in between it loads the
 * main menu, single-player at a chosen AI level, or multiplayer.
 */
using UnityEngine;

namespace iBattleships.Global
{
    public interface ILoadingControllerStrategy
    {
        void Initialize();
        void Destroy();

        void LoadMainMenu();

        void LoadSingleplayer(SinglePlayerAILevel level);
        void LoadMultiplayer();
    }
}
