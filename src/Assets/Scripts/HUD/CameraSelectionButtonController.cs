/*
 * Shows, hides and routes a HUD button that moves the camera between the player and enemy boards.
 * Messenger events drive visibility through Show and Hide, which check m_isHidden so each acts
 * only on a real change of state. Execute picks the camera move from CameraView. Start registers
 * for the events and starts hidden, and OnLevelWasLoaded swaps the view when the player is not on
 * the default board side. OnMissileFired stops listening for OnEnemyBoardShowing and
 * OnPlayerBoardShowing listens again, so after a shot the enemy-board event cannot bring the
 * button back until the player board has been shown.
 */
using UnityEngine;

[AddComponentMenu("iBattleships/HUD/CameraSelectionButtonController")]
public class CameraSelectionButtonController : MonoBehaviour {

    /// <summary>
    /// Logical visibility, kept apart from the widget. DisableButton only turns input off, so a
    /// shown button stays on screen but inactive.
    /// </summary>
    bool m_isHidden;
    public CameraView CameraView;
    public UIButton Button;

    public void Execute() {
        // Clicks on a logically hidden button do nothing.
        if (m_isHidden) return;

        switch (this.CameraView) {
            case CameraView.EnemyTop:
                CameraScript.Instance.ShowEnemyBoard();
            break;

            case CameraView.PlayerTop:
                // Until combat can start, the player-view button opens manual deployment instead
                // of the player board.
                if (PlayerScript.Instance.CanStartCombat) {
                    CameraScript.Instance.ShowPlayerBoard();
                }
                else {
                    CameraScript.Instance.ShowManualDeploy();
                }
            break;
        }
    }

    void EnableButton() {
        // Also unhides the widget, because Start hid it with Button.Hide(true).
        this.Button.Hide(false);
        this.Button.controlIsEnabled = true;
    }

    void DisableButton() {
        this.Button.controlIsEnabled = false;
    }

    void Start() {
        // Each name matches a handler method below.
        Messenger.Register(this.gameObject, new string[] {
            "OnMissileFired",
            "OnTurnChanged",
            "OnPlayerAimDone",
            "OnPlayerAimUndone",
            "OnPlayerBoardShowing",
            "OnEnemyBoardShowing",
            "OnBonusExecuted",
            "OnPlayerIsReady",
            "OnCombatStart",
            "OnPaused",
            "OnResumed"
        });

        // Hides the widget itself. Hide() then sets m_isHidden, and it does act here because the
        // field starts false.
        this.Button.Hide(true);
        Hide();
    }

    void OnResumed() {

        // On resume, input comes back only if the button was logically shown before the pause.
        if (!m_isHidden) {
            EnableButton();
        }
    }

    void OnPaused() {
        DisableButton();
    }

    void Show() {
        if (m_isHidden) {
            // Shows only on the player's turn or while still deploying (not ready). Otherwise
            // m_isHidden stays true and the request is dropped.
            if (PlayerScript.Instance.IsMyTurn || !PlayerScript.Instance.IsReady) {
                m_isHidden = false;
                EnableButton();
            }
        }
    }

    void Hide() {
        if (!m_isHidden) {
            m_isHidden = true;
            DisableButton();
        }
    }

    void OnLevelWasLoaded() {

        // On the non-default side the boards are mirrored, so EnemyTop and PlayerTop swap. State
        // is then recomputed as if the player board were showing.
        if (!MultiplayerHelper.IsPlayerInDefaultBoardSide()) {
            if (this.CameraView == CameraView.EnemyTop) {
                this.CameraView = CameraView.PlayerTop;
            }
            else {
                this.CameraView = CameraView.EnemyTop;
            }

            OnPlayerBoardShowing();
        }
    }


    #region Listen to Messenger

    void OnPlayerIsReady() {
        Hide();
    }

    void OnCombatStart() {

        if (PlayerScript.Instance.IsMyTurn) {
            OnEnemyBoardShowing();
        }
        else {
            Hide();
        }
    }

    void OnMissileFired() {
        Hide();
        // After a shot, enemy-board events stop reaching this button. OnPlayerBoardShowing
        // registers for them again.
        Messenger.Unregister(this.gameObject, new string[] { "OnEnemyBoardShowing" });
    }

    void OnPlayerAimDone() {
        Hide();
    }

    void OnPlayerAimUndone() {
        OnEnemyBoardShowing();
    }

    void OnBonusExecuted() {
        Hide();
    }

    void OnEnemyBoardShowing() {

        // If the player is ready but the enemy is not, the button stays hidden whichever view it
        // targets.
        if (PlayerScript.Instance.IsReady && !PlayerScript.Instance.EnemyIsReady) {
            Hide();
        }
        else {
            // On the enemy board only the button leading back to the player board is shown.
            // OnPlayerBoardShowing does the mirror image.
            switch (this.CameraView) {
                case CameraView.EnemyTop:
                    Hide();
                    break;

                case CameraView.PlayerTop:
                    Show();
                    break;
            }
        }
    }

    void OnPlayerBoardShowing() {
        Hide();
        // Restores the listener that OnMissileFired removed.
        Messenger.Register(this.gameObject, new string[] { "OnEnemyBoardShowing" });

        if (PlayerScript.Instance.IsReady && !PlayerScript.Instance.EnemyIsReady) {
            Hide();
        }
        else {
            switch (this.CameraView) {
                case CameraView.EnemyTop:
                    Show();
                    break;

                case CameraView.PlayerTop:
                    Hide();
                    break;
            }
        }
    }

    void OnTurnChanged() {
        if (PlayerScript.Instance.IsMyTurn) {
            OnEnemyBoardShowing();
        }
        else {
            Hide();
        }
    }

    #endregion

}
