/*
 * Sways a ship's cannon child objects back and forth around their local Y axis with iTween. The
 * animation starts in Awake when AutoStart is set, or in OnCombatStart otherwise. AnimateCannons
 * finds the big cannon and then either one small cannon or a numbered pair, and AnimateCannon
 * tweens each one it finds.
 */
using UnityEngine;

[AddComponentMenu("iBattleships/Game objects/ShipCannonsScript")]
public class ShipCannonsScript : MonoBehaviour {
    
    #region Public fields

    public bool AutoStart;

    public float BigCannonRotationToY = -60F;

    public float SmallCannonRotationToY = -120F;

    #endregion

    #region Unity methods

    void Awake () {
        if(AutoStart) {
            AnimateCannons();
        }
    }

    #endregion

    #region Private methods

    private void OnCombatStart () {
        if (!AutoStart) {
            AnimateCannons();
        }
    }

    private void AnimateCannons () {
        Transform transformCannon = transform.Find("CannonBig");
        AnimateCannon(transformCannon, BigCannonRotationToY);

        transformCannon = transform.Find("CannonSmall");

        // Without a single CannonSmall child, two children named CannonSmall1 and CannonSmall2 are
        // tried instead; any child that is missing is skipped by AnimateCannon's null check.
        if (transformCannon == null) {
            transformCannon = transform.Find("CannonSmall1");
            AnimateCannon(transformCannon, SmallCannonRotationToY);

            transformCannon = transform.Find("CannonSmall2");
            AnimateCannon(transformCannon, SmallCannonRotationToY);
        }
        else {
            AnimateCannon(transformCannon, SmallCannonRotationToY);
        }
    }

    private void AnimateCannon (Transform cannon, float rotationY) {
        if (cannon != null) {
            // A random 0–2.5 s delay and a random 10–30 s time per cannon keep the cannons out of
            // step, and pingPong repeats the swing without end.
            iTweenHelper.RotateTo(cannon.gameObject,
                new object[] {
                "islocal", true,
                "y", rotationY,
                "delay", UnityEngine.Random.Range(0F, 2.5F),
                "time", UnityEngine.Random.Range(10F, 30F),
                "easetype", iTween.EaseType.easeInOutBack,
                "looptype", iTween.LoopType.pingPong
                });

            // The tween is paused as soon as it is created while it is the local player's turn.
            if (PlayerScript.Instance != null && PlayerScript.Instance.IsMyTurn) {
                iTween.Pause(cannon.gameObject);
            }
        }
    }

    #endregion
}
