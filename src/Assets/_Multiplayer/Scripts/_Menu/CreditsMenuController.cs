/*
 * Shows the credits panel, where each public method replaces the text of one sprite label with a
 * different credits section. Every section method passes a text-producing delegate to
 * ShowCreditsText, which stores it and starts an EZ GUI scale animation on the label. The delegate
 * is called, and the text replaced, only when that first animation completes; a second animation
 * follows. Because the last delegate is kept in a field, reopening the panel replays whichever
 * section was chosen last instead of resetting it.
 */
using System;
using UnityEngine;

[AddComponentMenu("iBattleships/Menu/CreditsMenuController")]
public class CreditsMenuController : MenuControllerBase
{
    #region Public attributes
    public SpriteText CreditsText;
    #endregion

    #region Abstract methods override
    protected override void Show()
    {
        base.Show();
        // Sent after base.Show has returned; the last chosen section is then redrawn by passing
        // null.
        Messenger.Send("OnCreditsLoaded");
        ShowCreditsText(null);
    }
    #endregion

    #region Public methods
    public void ShowGameDesignText()
    {
        ShowCreditsText(delegate() 
        {
            // The character size is set inside the delegate, so it changes only at the moment the
            // text is replaced, not when the button is pressed.
            CreditsText.SetCharacterSize(1f);
            return string.Format("Game design\n" +
                "Sam Rivers\n" +
                "Lee Marsh");
        });
    }

    public void ShowArtAnd3DModelingText()
    {
        ShowCreditsText(delegate()
        {
            CreditsText.SetCharacterSize(1f);
            return string.Format("{0}\nLee Marsh",
                Globalization.Texts.ArtAnd3DModeling);
        });
    }

    public void ShowProgrammingText()
    {
        ShowCreditsText(delegate()
        {
            CreditsText.SetCharacterSize(1f);
            return string.Format("{0}\nSam Rivers",
                Globalization.Texts.ProgrammingAndAI);
        });
    }

    public void ShowTestersText()
    {
        ShowCreditsText(delegate() {
            CreditsText.SetCharacterSize(1f);
            return string.Format("{0}\nKim Harlow\nDana Frost",
                Globalization.Texts.Testers);
        });
    }

    public void ShowSoundTrackText()
    {
        ShowCreditsText(delegate()
        {
            CreditsText.SetCharacterSize(1f);
            return string.Format("{0}\nInterloper\nFor the Fallen\nGrammophone Taps\n{1} Chris Vale (composer.example)",
                Globalization.Texts.Soundtrack,
                Globalization.Texts.By);
        });
    }

    public void ShowFxSoundsText()
    {
        ShowCreditsText(delegate()
        {
            // This is the only section drawn at 0.7 instead of 1. Every other section sets the
            // size back to 1, so switching away restores it.
            CreditsText.SetCharacterSize(0.7f);
            return string.Format("{0}\n{1} sfxuser1, sfxuser2, sfxuser3, sfxuser4, sfxuser5, sfxuser6, sfxuser7, sfxuser8, sfxuser9, \nsfxuser10, sfxuser11, sfxuser12, sfxuser13, sfxuser14, sfxuser15 {2} sfxuser16\n{3} freesound.org",
                    Globalization.Texts.FxSounds,
                    Globalization.Texts.By,
                    Globalization.Texts.And,
                    Globalization.Texts.From);
        });
    }

    public void ShowFontText()
    {
        ShowCreditsText(delegate()
        {
            CreditsText.SetCharacterSize(1f);
            return string.Format("{0}\nSears Tower\n{1} Pat Quill {2} dafont.com",
                    Globalization.Texts.Font,
                    Globalization.Texts.By,
                    Globalization.Texts.From);
        });
    }

    /// <summary>
    /// Holds the section to show. It starts as a fixed two-line string that is not looked up
    /// through Globalization and stays on screen until a section button is pressed.
    /// </summary>
    private Func<string> m_lastGlobalizationTextFunc = () => "Pelvefen Studios\npelvefen.com";
    private void ShowCreditsText(Func<string> textFunc = null)
    {
        // Null means redraw the stored section, which is how Show replays the last choice.
        if (textFunc != null)
        {
            m_lastGlobalizationTextFunc = textFunc;
        }
        AnimateScale.Do(
            CreditsText.gameObject,
            EZAnimation.ANIM_MODE.By,
            new UnityEngine.Vector3(0f, 0f, 0f),
            EZAnimation.sinusInOut,
            0.25f,
            0,
            null,
            delegate(EZAnimation a)
            {
                // The delegate runs here, after the first 0.25-second animation, rather than when
                // it is stored. Texts from Globalization.Texts are therefore read at display time
                // and follow the current language.
                this.CreditsText.Text = m_lastGlobalizationTextFunc();
                AnimateScale.Do(
                    CreditsText.gameObject,
                    EZAnimation.ANIM_MODE.By,
                    new UnityEngine.Vector3(1f, 1f, 1f),
                    EZAnimation.sinusInOut,
                    1f,
                    0,
                    null,
                    null);

            });
    }
    #endregion
} 
