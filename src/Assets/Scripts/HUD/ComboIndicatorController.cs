/*
 * Counts ship hits scored while this indicator's side holds the turn. From the third hit on, it
 * sends OnComboDone with the count and shows a combo text. The count survives turn changes and
 * resets only when its side ends a turn without any hit.
 */
using UnityEngine;
using Skahal.HUD.EZGUI;

[AddComponentMenu("iBattleships/HUD/ComboIndicatorController")]
public class ComboIndicatorController : MonoBehaviour
{

    private int    m_comboHits;

    public SpriteText MessageHolder;
    public bool IsPlayerComboIndicator;

    /// <summary>
    /// True for the player indicator on the player's turn, and for the other indicator on the
    /// enemy's turn.
    /// </summary>
    bool IsMyTurn {
        get {
            return this.IsPlayerComboIndicator == PlayerScript.Instance.IsMyTurn;
        }
    }
    // Use this for initialization
    void Start()
    {
        this.MessageHolder.Text = string.Empty;

        Messenger.Register(this.gameObject, new string[] {
            "OnShipHit",
            "OnTurnChanging"
        });
    }

    void OnShipHit (GameObject ship) {

        if (this.IsMyTurn) {
            m_comboHits ++;

            // Hits one and two stay silent; hit three sends 3, hit four sends 4, and so on until a
            // reset.
            if (m_comboHits > 2) {
                Messenger.Send("OnComboDone", m_comboHits);
                ShowMessage(string.Format(Globalization.Texts.CombosHit, m_comboHits));
            }
        }
    }

    void OnTurnChanging () {
        if (this.IsMyTurn && !ShipScript.HasAnyShipHitInThisTurn) {
            m_comboHits = 0;
        }
    }

    void ShowMessage (string message) {
        this.MessageHolder.Text = message;
        this.MessageHolder.RemoveFromEnd(3f, 0.005f);
    }
}
