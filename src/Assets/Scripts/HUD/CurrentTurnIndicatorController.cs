/*
 * Shows a turn banner through handlers reached by the Messenger registrations made in Start. When
 * combat starts, a Battle text fades in; on each turn change, a Your Turn or Enemy Turn text
 * slides sideways and clears itself when the slide ends.
 */
using UnityEngine;
using Skahal.HUD.EZGUI;

[AddComponentMenu("iBattleships/HUD/CurrentTurnIndicatorController")]
public class CurrentTurnIndicatorController : MonoBehaviour {

    public SpriteText Message;

    void Start() {
        // Starts fully transparent, so nothing shows before OnCombatStart fades the text in.
        this.Message.SetColor(new Color(255, 255, 255, 0));
        
        Messenger.Register(this.gameObject, new string[] {
            "OnCombatStart",
            "OnTurnChanged"
        });
    }

    void OnCombatStart() {
        this.Message.Text = Globalization.Texts.Battle;

        // Fades alpha linearly from zero to full over 1.5 seconds, with no delay and no start or
        // end callbacks.
        FadeTextAlpha.Do(
            this.Message,
            EZAnimation.ANIM_MODE.FromTo,
            new Color(255, 255, 255, 0),
            new Color(255, 255, 255, 255),
            EZAnimation.linear,
            1.5f,
            0,
            null,
            null
        );

        this.Message.RemoveFromEnd(2f, 0.1f);
    }

    void OnTurnChanged() {
        if (PlayerScript.Instance.IsMyTurn) {
            this.Message.Text = Globalization.Texts.YourTurn;

            // Player turn: slides from x 10 to x -20 over 3 seconds, and the end callback empties
            // the text so it doesn't linger.
            AnimatePosition.Do(
                 this.Message.gameObject,
                 EZAnimation.ANIM_MODE.FromTo,
                 new Vector3(10, 0, 0),
                 new Vector3(-20, 0, 0),
                 EZAnimation.linear,
                 3,
                 0,
                 null,
                 delegate(EZAnimation a) 
                 {
                      this.Message.Text = string.Empty;
                 }
             );
        }
        else {
            this.Message.Text = Globalization.Texts.EnemyTurn;

            // Enemy turn moves the opposite way, from -10 to 20, so the two banners differ by
            // direction as well as text.
            AnimatePosition.Do(
                 this.Message.gameObject,
                 EZAnimation.ANIM_MODE.FromTo,
                 new Vector3(-10, 0, 0),
                 new Vector3(20, 0, 0),
                 EZAnimation.linear,
                 3,
                 0,
                 null,
                 delegate(EZAnimation a) 
                 {
                    this.Message.Text = string.Empty;
                 }
             );
        }
    }

}
