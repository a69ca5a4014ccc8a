/*
 * Drives a pause toggle. Choosing the paused state asks TimeManager to pause, and the OnPaused and
 * OnResumed messages lock the button while paused and reset it afterwards.
 */
using UnityEngine;

[AddComponentMenu("iBattleships/HUD/PauseButtonController")]
public class PauseButtonController : MonoBehaviour {

    #region Vars
    private const string ResumedStateName = "Resumed";
    private const string PausedStateName = "Paused";

    public UIStateToggleBtn PauseButton;

    #endregion

    #region Events handling

    void Start() {
        Messenger.Register(this.gameObject, new string[] {
            "OnPaused",
            "OnResumed"
        });
    }

    #endregion

    #region On components events

    public void PauseOrResume() {
        
        // The state name is read after the toggle has switched, so "Paused" means the player just
        // chose to pause.
        if (this.PauseButton.StateName.Equals(PausedStateName)) {
            this.Pause();
        }
    }

    public void Pause() {
        // The guard makes repeated calls harmless while already paused.
        if (!TimeManager.Paused) {
            TimeManager.Pause(true);
            this.PauseButton.controlIsEnabled = false;
        }
    }

    #endregion

    #region Private methods

    void OnPaused() {
        this.PauseButton.controlIsEnabled = false;
    }

    void OnResumed() {
        this.PauseButton.controlIsEnabled = true;
        // Returns the toggle to state index 0 so the next click can pause again.
        this.PauseButton.SetToggleState(0);
    }

    #endregion
}
