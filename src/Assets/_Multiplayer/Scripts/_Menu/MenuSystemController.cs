/*
 * Holds a static reference to the menu system and drives the main UIPanelManager. It brings in the
 * panel named "MainPanel" 0.1 seconds after Start, dismisses the current panel, or deactivates
 * every child while keeping the manager's own object active.
 */
using UnityEngine;

[AddComponentMenu("iBattleships/Menu/MenuSystemController")]
public class MenuSystemController : MonoBehaviour
{
    public static MenuSystemController Instance;
    public UIPanelManager MainMenu;

    private void Start()
    {
        Instance = this;
        // Invoke finds the method by its name, so renaming BringMainPanel breaks this delayed
        // call.
        Invoke("BringMainPanel", 0.1f);
    }

    public void BringMainPanel()
    {
        MainMenu.BringIn("MainPanel");
    }

    public void DismissCurrentPanel()
    {
        MainMenu.Dismiss();
    }

    public void DisableAllPanels()
    {
        // first disable
        MainMenu.gameObject.SetActiveRecursively(false);

        // then enable parent object                                       
        MainMenu.gameObject.active = true;
    }
}
