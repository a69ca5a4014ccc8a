/*
 * Greys out one ship icon in a HUD bar each time a ship on the bar's own board sinks. On the
 * non-default board side the bar first flips which board it follows, then picks that board at
 * combat start. Icons are looked up by model name plus the count of ships of that model still
 * afloat.
 */
using UnityEngine;

[AddComponentMenu("iBattleships/HUD/ShipsBarController")]
public class ShipsBarController : MonoBehaviour {

    #region Vars

    BoardScript m_boardScript;

    public GameObject ShipsBarContainer; 
    public bool IsPlayerBar;

    #endregion

    #region Unity methods

    void Awake() {
        
        if (!MultiplayerHelper.IsPlayerInDefaultBoardSide()) {
            // Mirrors the bar's side to match the mirrored boards.
            this.IsPlayerBar = !this.IsPlayerBar;
        }

        Messenger.Register(this.gameObject, new string[] {
            "OnCombatStart",
            "OnShipSank"
        });
    }

    #endregion

    #region Event handling

    void OnCombatStart() {
        // OnShipSank relies on this board having been set.
        m_boardScript = this.IsPlayerBar ?
            BoardScript.PlayerBoardScript : BoardScript.EnemyBoardScript;
    }

    void OnShipSank(GameObject ship) {
        ShipScript shipScript = (ShipScript)ship.GetComponent("ShipScript");

        // Only to self side
        if (shipScript.Board == m_boardScript.gameObject) {

            ShipModel shipModel = shipScript.GetModel();

            // Ghost ships have no icon in the bar.
            if (shipModel != ShipModel.GhostShip) {

                int notSankShipsCount = m_boardScript.CountShipsNotSank(shipModel);
                // Example: with three ships of a model, the first sinking leaves two afloat and
                // disables "<model>_2", then "_1", then "_0".
                string shipButtonName = shipModel + "_" + notSankShipsCount;

                UIButton shipButton = ShipsBarContainer.transform.Find(
                    shipButtonName
                ).GetComponent<UIButton>();

                // Mark
                shipButton.name += "_SANK";
                // The _SANK suffix keeps later name lookups from finding this icon again.
                shipButton.SetControlState(UIButton.CONTROL_STATE.DISABLED);
            }
        }
    }

    #endregion
}
