/*
 * In Buddies mode, speeds up Unity time and EZAnimator time during missile and turn events when
 * the player has switched the fast-play toggle on. The toggle's On state sets m_enabled, game
 * events set CanEnable, and StartFastPlay needs both. Outside Buddies mode, Awake destroys the bar
 * and its button.
 */
using System;
using UnityEngine;

[AddComponentMenu("iBattleships/HUD/FastPlayBarController")]
public class FastPlayBarController : MonoBehaviour {

    #region Vars
    private const string e_buttonOnStateName = "On";

    bool m_enabled = false;
    /// <summary>
    /// Set by game events. The setter also keeps the button clickable while fast play is on.
    /// </summary>
    bool m_canEnable = false;

    public UIStateToggleBtn FastPlayButton;
    public float FastPlayTimeScale = 2;

    bool CanEnable {
        get { return m_canEnable; }
        set {
            m_canEnable = value;

            // Keep active if can not enable, but it is enabled.
            this.FastPlayButton.controlIsEnabled = m_canEnable || m_enabled;
        }
    }
    #endregion

    #region Unity methods
    void Awake() {
        if (LevelLoaderScript.Instance.GameMode == GameMode.Buddies) {
            Messenger.Register(this.gameObject, new string[] {
                "OnMissileFired",
                "OnTurnChanged",
                "OnMissileHitSomething",
                "OnGameOver"
            });

            this.CanEnable = false;
        }
        else {
            Destroy(this.gameObject);
            Destroy(this.FastPlayButton.gameObject);
        }
    }
    #endregion

    #region Events handling
    void OnMissileFired() {
        this.CanEnable = true;
        this.StartFastPlay();
    }

    void OnTurnChanged() {
        if (PlayerScript.Instance.IsMyTurn) {
            this.CanEnable = false;

            // On the player's own turn the button locks at once, but normal speed returns only
            // after SHThread.Start's delay of 2.
            SHThread.Start(2, delegate() {
                this.StopFastPlay();
            });
        }
        else {
            this.CanEnable = true;
        }
    }

    void OnMissileHitSomething() {
        this.CanEnable = true;
        this.StartFastPlay();
    }

    void OnGameOver() {
        this.StopFastPlay();
    }
    #endregion

    #region Private methods
    void StartFastPlay() {
        if (m_enabled && this.CanEnable) {
            // Example: with FastPlayTimeScale 2, a one-second scaled animation finishes in half a
            // second.
            Time.timeScale = this.FastPlayTimeScale;
            EZAnimator.timeScale = this.FastPlayTimeScale;
        }
    }

    void StopFastPlay() {
        // Resets both scales to 1 without checks, so repeated calls are harmless.
        Time.timeScale = 1;
        EZAnimator.timeScale = 1;
    }

    #endregion
    #region On components events
    public void EnableOrDisableFastPlay() {
        
        // The toggle's state name is read after the click, so "On" means the player just switched
        // fast play on.
        m_enabled = this.FastPlayButton.StateName.Equals(e_buttonOnStateName);

        if (m_enabled) {
            this.StartFastPlay();    
        }
        else {
            this.StopFastPlay();
        }
    }
    #endregion
}
