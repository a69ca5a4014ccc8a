/*
 * Shows one-time tutorial bubbles as a GUITexture over the screen, in Buddies mode only. Deploy
 * shows when the loading screen hides, fire at combat start, bonus on the player's turn while a
 * bonus is held, and force field after one runs. Each request pauses SHInput and waits 1.5
 * seconds. It then picks the texture, records the bubble in PlayerPrefs and grows it in with an
 * iTween value tween. A mouse press shrinks it back out, and the completion callback removes the
 * camera's GUILayer, disables the component and unpauses input.
 */
using System.Collections;
using Skahal.Logging;
using UnityEngine;

[AddComponentMenu("iBattleships/HUD/HelpInGameScript")]
public class HelpInGameScript : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recently awakened instance.
    /// </summary>
    public static HelpInGameScript Instance;

    public Texture2D HelpBubbleDeploy;
    public Texture2D HelpBubbleFire;
    public Texture2D HelpBubbleBonus;
    public Texture2D HelpBubbleForceField;

    Texture2D m_currentHelpBubbleTexture;

    #region Private Methods

    void ShowHelpBubble(HelpBubble helpBubble)
    {
        // Checked again after the delay, so a bubble marked shown in the meantime is not shown
        // twice.
        if (!HasBubbleAlreadyShown(helpBubble))
        {
            switch (helpBubble)
            {
                case HelpBubble.Bonus:
                    m_currentHelpBubbleTexture = HelpBubbleBonus;
                    break;

                case HelpBubble.Deploy:
                    m_currentHelpBubbleTexture = HelpBubbleDeploy;
                    break;

                case HelpBubble.Fire:
                    m_currentHelpBubbleTexture = HelpBubbleFire;
                    break;

                case HelpBubble.ForceField:
                    m_currentHelpBubbleTexture = HelpBubbleForceField;
                    break;

            }

            MarkBubbleAsShown(helpBubble);
            EnableIt();
        }
    }

    #endregion

    #region Message handling

    void Awake()
    {
        Instance = this;

        if (LevelLoaderScript.Instance.GameMode == GameMode.Buddies)
        {
            DisableIt();
            Messenger.Register(this.gameObject, new string[] {
                "OnLoadingScreenHidden",
                "OnCombatStart",
                "OnTurnChanged",
                "OnForceFieldExecuted"
            });
        }
        else
        {
            // Outside Buddies mode the whole object is deactivated and no messages are registered.
            gameObject.active = false;
        }
    }

    void OnLoadingScreenHidden()
    {
        BoardScript.PlayerBoardScript.MarkShipsAsDeploying(BoardScript.PlayerBoardScript.Ships[0]);
        StartCoroutine(DelayShowHelpBubble(HelpBubble.Deploy));
    }

    void OnCombatStart()
    {
        StartCoroutine(DelayShowHelpBubble(HelpBubble.Fire));
    }

    IEnumerator DelayShowHelpBubble(HelpBubble helpBubble)
    {
        if (HasBubbleAlreadyShown(helpBubble))
        {
            yield break;
        }

        // Input stays paused until OnHiddenHelpBubbleComplete, after the bubble has been
        // dismissed.
        SHInput.Paused = true;
        yield return new WaitForSeconds(1.5f);
        this.ShowHelpBubble(helpBubble);
    }

    void OnTurnChanged()
    {
        if (PlayerScript.Instance.IsMyTurn)
        {
            if (BonusBarController.PlayerBonusBarController.CurrentBonus != null)
            {
                StartCoroutine(DelayShowHelpBubble(HelpBubble.Bonus));
            }
        }
    }

    void OnForceFieldExecuted()
    {
        StartCoroutine(DelayShowHelpBubble(HelpBubble.ForceField));
    }

    void Update()
    {
        // Tap to hide it
        if (Input.GetMouseButton(0))
        {
            DisableIt();
        }
    }

    #endregion

    #region Help Bubble visible

    void EnableIt()
    {
        // Added here and destroyed when hiding completes; the GUITexture is drawn through the main
        // camera's GUILayer.
        Camera.main.gameObject.AddComponent<GUILayer>();

        guiTexture.texture = m_currentHelpBubbleTexture;
        guiTexture.pixelInset = new Rect(Screen.width / 2, Screen.height / 2, 0, 0);
        guiTexture.enabled = true;
        enabled = true;

        // Tweens from 0 to Screen.width over 0.5 seconds, calling OnShowHelpBubbleUpdate on each
        // step.
        iTweenHelper.ValueTo(gameObject, new object[] {
            "from", 0,
            "to", Screen.width,
            "time", 0.5f,
            "easetype", iTween.EaseType.linear,
            "looptype", iTween.LoopType.none,
            "onupdate", "OnShowHelpBubbleUpdate"
        });

        // Set back to true by OnHiddenHelpBubbleUpdate while the bubble shrinks.
        GUI.enabled = false;
    }

    void OnShowHelpBubbleUpdate(float current)
    {
        // For a 1024 by 768 screen at current 512, the rect is x 0, y 256, 512 wide and 128 high.
        // At the end value 1024 it is x -512, y -256, 1024 by 640.
        guiTexture.pixelInset = new Rect(
            (Screen.width / 2) - current,
            Screen.height - current,
            current,
            current - (Screen.height / 2)
        );
    }

    void DisableIt()
    {
        if (guiTexture.texture != null)
        {
            // Reuses the show formula but tweens from Screen.height down to 0, so the rect
            // shrinks; the completion handler does the teardown.
            iTweenHelper.ValueTo(gameObject, new object[] {
                "from", Screen.height,
                "to", 0,
                "time", 0.5f,
                "easetype", iTween.EaseType.linear,
                "looptype", iTween.LoopType.none,
                "onupdate", "OnHiddenHelpBubbleUpdate",
                "oncomplete", "OnHiddenHelpBubbleComplete"
            });

            m_currentHelpBubbleTexture = null;
        }
    }

    void OnHiddenHelpBubbleUpdate(float current)
    {
        guiTexture.pixelInset = new Rect(
            (Screen.width / 2) - current,
            Screen.height - current,
            current,
            current - (Screen.height / 2)
        );

        GUI.enabled = true;
    }

    void OnHiddenHelpBubbleComplete()
    {
        Destroy(Camera.main.gameObject.GetComponent<GUILayer>());
        guiTexture.enabled = false;
        enabled = false;
        SHInput.Paused = false;
    }

    #endregion

    #region Pref.
    void MarkBubbleAsShown(HelpBubble helpBubble)
    {
        // Keys are the enum name and persist across sessions, so a bubble kind recorded here is
        // skipped on later requests.
        PlayerPrefs.SetInt(helpBubble.ToString(), 1);
    }

    bool HasBubbleAlreadyShown(HelpBubble helpBubble)
    {
        return PlayerPrefs.GetInt(helpBubble.ToString(), 0) == 1;
    }

    #endregion
}
