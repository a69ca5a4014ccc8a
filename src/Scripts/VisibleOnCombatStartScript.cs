/*
 * Fades a GUIQuadObj from transparent to opaque over 0.5 with linear easing when combat starts. It
 * listens for that event only while the object is enabled.
 */
using UnityEngine;

[AddComponentMenu("iBattleships/HUD/Visible OnCombatStart Script")]
public class VisibleOnCombatStartScript : MonoBehaviour {

    GUIQuadObj m_quadObj;

    void Awake() {
        this.m_quadObj = (GUIQuadObj)this.gameObject.GetComponent(typeof(GUIQuadObj));
    }

    void OnEnable() {

        Messenger.Register(this.gameObject, new string[] {
            "OnCombatStart",
        });
    }

    void OnDisable() {
        Messenger.Unregister(this.gameObject, new string[] {
            "OnCombatStart",
        });
    }

    void OnCombatStart() {
        // Alpha is set to 0 before the quad becomes visible, so it does not appear at its old
        // opacity.
        m_quadObj.Tint = ColorHelper.New(m_quadObj.Tint, 0f);
        m_quadObj.Visible = true;

        // Targets the same color with alpha 1, so only opacity changes.
        m_quadObj.AnimateTo(0.5f, null, null, null,
            "Tint", ColorHelper.New(m_quadObj.Tint, 1f),
            "easing", Ani.AnimationEasingType.Linear);

        m_quadObj.StartAnimation(Ani.Animate.ToEnd, null, null, null);
    }
}
