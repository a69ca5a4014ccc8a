/*
 * Spins the child named "Antenna" about its local Y axis in an endless linear iTween loop. The
 * spin starts on Awake when AutoStart is set, and otherwise on the OnCombatStart message. When it
 * is currently the player's turn, the loop is created and then paused at once.
 */
using UnityEngine;

[AddComponentMenu("iBattleships/Game objects/ShipAntennaScript")]
public class ShipAntennaScript : MonoBehaviour {
    
    #region Public fields

    public bool AutoStart;

    #endregion

    #region Unity methods

    void Awake () {
        if (AutoStart) {
            AnimateAntenna();
        }
    }

    #endregion

    #region Private methods
    
    private void OnCombatStart () {
        if (!AutoStart) {
            AnimateAntenna();
        }
    }

    private void AnimateAntenna () {
        // If the object has no "Antenna" child, nothing is animated and no error is raised.
        Transform transformAntenna = this.transform.FindChild("Antenna");

        if (transformAntenna != null) {
            iTweenHelper.RotateBy(transformAntenna.gameObject,
                new object[] {
                "islocal", true,
                "y", 1.0F,
                "time", 10.0F,
                "easetype", iTween.EaseType.linear,
                "looptype", iTween.LoopType.loop
                });

            // The null check skips pausing when no PlayerScript instance exists.
            if (PlayerScript.Instance != null && PlayerScript.Instance.IsMyTurn) {
                iTween.Pause(transformAntenna.gameObject);
            }
        }
    }

    #endregion
}
