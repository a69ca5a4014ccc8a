/*
 * Spins the child named "Proper" about its local Z axis in an endless linear iTween loop, one turn
 * every five seconds. The spin starts on Awake when AutoStart is set, and otherwise on the
 * OnCombatStart message. When it is currently the player's turn, the loop is paused right after it
 * is created.
 */
using UnityEngine;

[AddComponentMenu("iBattleships/Game objects/ShipPropellerScript")]
public class ShipPropellerScript : MonoBehaviour {
    
    #region Public fields

    public bool AutoStart;

    #endregion

    #region Unity methods

    void Awake () {
        if (AutoStart) {
            AnimatePropeller();
        }
    }

    #endregion

    #region Private methods
    
    private void OnCombatStart () {
        if (!AutoStart) {
            AnimatePropeller();
        }
    }

    private void AnimatePropeller () {
        Transform transformPropeller = this.transform.FindChild("Proper");

        // Returns early when the object has no "Proper" child, so a model without one is simply
        // left unanimated.
        if (transformPropeller == null) {
            return;
        }

        iTweenHelper.RotateBy(transformPropeller.gameObject,
            new object[] {
            "islocal", true,
            "z", 1.0F,
            "time", 5.0F,
            "easetype", iTween.EaseType.linear,
            "looptype", iTween.LoopType.loop
            });

        if (PlayerScript.Instance != null && PlayerScript.Instance.IsMyTurn) {
            iTween.Pause(transformPropeller.gameObject);
        }
    }

    #endregion
}
