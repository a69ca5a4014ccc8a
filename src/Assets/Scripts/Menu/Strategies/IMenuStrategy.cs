/*
 * Base menu strategy contract: Initialize and Destroy bracket its lifetime, and HideMenu hides the
 * menu.
 */
using UnityEngine;

namespace iBattleships.Menu.Strateties
{
    public interface IMenuStrategy
    {
        void Initialize();
        void Destroy();

        void HideMenu();
    }
}
