/*
 * Shows the help panel, where each public method selects one localized bonus description for a
 * single sprite label. Every selector passes a lambda that reads Globalization.Texts to
 * ShowBonusText, which stores it and animates the label. The lambda runs only in the first
 * animation's completion callback, where the text is set before a second, 1-second scale animation
 * starts. Show passes null, so reopening the panel redraws the last selected description.
 */
using System;
using UnityEngine;

[AddComponentMenu("iBattleships/Menu/HelpMenuController")]
public class HelpMenuController : MenuControllerBase
{
    #region Public attributes
    public SpriteText BonusText;
    #endregion

    #region Abstract methods override
    protected override void Show()
    {
        base.Show();
        ShowBonusText(null);
    }
    #endregion

    #region Public methods
    public void ShowBonusHelpText()
    {
        // These are lambdas rather than strings, so the text is read when the label is updated and
        // follows the current language.
        ShowBonusText(() => Globalization.Texts.BonusHelp);
    }

    public void ShowBonusTypesHelpText()
    {
        ShowBonusText(() => Globalization.Texts.BonusTypesHelp);
    }

    public void ShowDoubleDamageHelpText()
    {
        ShowBonusText(() => Globalization.Texts.DoubleDamageHelp);
    }

    public void ShowForceFieldHelpText()
    {
        ShowBonusText(() => Globalization.Texts.ForceFieldHelp);
    }

    public void ShowGhostShipHelpText()
    {
        ShowBonusText(() => Globalization.Texts.GhostShipHelp);
    }

    public void ShowMultifireHelpText()
    {
        ShowBonusText(() => Globalization.Texts.MultifireHelp);
    }

    public void ShowRadarHelpText()
    {
        ShowBonusText(() => Globalization.Texts.RadarHelp);
    }

    public void ShowTeleguidedHelpText()
    {
        ShowBonusText(() => Globalization.Texts.TeleguidedHelp);
    }

    public void ShowFullDamageHelpText()
    {
        ShowBonusText(() => Globalization.Texts.FullDamageHelp);
    }

    public void ShowCrossFireHelpText()
    {
        ShowBonusText(() => Globalization.Texts.CrossFireHelp);
    }

    public void ShowVerticalBomberHelpText()
    {
        ShowBonusText(() => Globalization.Texts.VerticalBomberHelp);
    }

    public void ShowHorizontalBomberHelpText()
    {
        ShowBonusText(() => Globalization.Texts.HorizontalBomberHelp);
    }

    /// <summary>
    /// Defaults to the general bonus help, so the first opening of the panel shows it before any
    /// button is pressed.
    /// </summary>
    private Func<string> m_lastGlobalizationTextFunc = () => Globalization.Texts.BonusHelp;
    private void ShowBonusText(Func<string> textFunc = null)
    {
        // A null argument keeps the stored selector. The field is never assigned null, so the
        // callback below always has a delegate to call.
        if (textFunc != null)
        {
            m_lastGlobalizationTextFunc = textFunc;
        }
        AnimateScale.Do(
            BonusText.gameObject,
            EZAnimation.ANIM_MODE.By,
            new UnityEngine.Vector3(0f, 0f, 0f),
            EZAnimation.sinusInOut,
            0.25f,
            0,
            null,
            delegate(EZAnimation a)
            {
                this.BonusText.Text = m_lastGlobalizationTextFunc();
                AnimateScale.Do(
                    BonusText.gameObject,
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
