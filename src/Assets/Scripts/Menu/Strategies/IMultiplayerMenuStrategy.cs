/*
 * Extends the base menu strategy with one Show method per multiplayer connection option, plus an
 * entry that loads multiplayer automatically through Game Center.
 */
using UnityEngine;

namespace iBattleships.Menu.Strateties
{
    public interface IMultiplayerMenuStrategy
        : IMenuStrategy
    {
        void AutoLoadMultiplayerViaGameCenter();

        void ShowGameCenter();
        void ShowBluetooth();
        void ShowGlobalServer();
        void ShowLan();
    }
}
