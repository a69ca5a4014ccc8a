/*
 * Asks the player for a review once the battles-played count equals a target stored in
 * PlayerPrefs; otherwise the object destroys itself. Each answer updates the target and then backs
 * out of the panel. Yes and never set it to -1, and later moves it 5 battles ahead.
 */
using UnityEngine;

[AddComponentMenu("iBattleships/HUD/ReviewItController")]
public class ReviewItController : MenuControllerBase
{
    private UIPanelManager m_menuSystem;

    public UIPanel ReviewItPanel;
    public SpriteText MessageLabel;

    public UIButton YesButton;
    public UIButton RememberMeLaterButton;
    public UIButton DontAskAgainButton;

    private int NextBattlesPlayedCountToAsk
    {
        get
        {
            // With the default of 10, the first prompt comes after the tenth battle.
            return PlayerPrefs.GetInt("NextBattlesPlayedCountToAsk", 10);
        }
        set
        {
            PlayerPrefs.SetInt("NextBattlesPlayedCountToAsk", value);
        }
    }


    void Start()
    {
        this.m_menuSystem = MenuSystemController.Instance.MainMenu;

        // Exact equality: a target of 15 prompts only when the count is exactly 15.
        if (StatsManagerScript.BattlesPlayedCount == this.NextBattlesPlayedCountToAsk)
        {
            SHThread.Start(0.5f, delegate ()
            {
                // Opens the panel after a 0.5 delay, then advances this controller's own menu
                // state.
                this.m_menuSystem.BringIn("ReviewPanel");

                this.MoveForward();
            });
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    protected override void Globalize()
    {
        this.MessageLabel.Text = string.Format(Globalization.Texts.ReviewQuestion, StatsManagerScript.BattlesPlayedCount);
    }

    private void Back()
    {
        // Both the panel system and this controller step back.
        this.m_menuSystem.MoveBack();
        this.MoveBackward();
    }

    public void SelectYes()
    {
        this.NextBattlesPlayedCountToAsk = -1;

        Application.OpenURL(iBattleships.Versioning.GameVersionProvider.LinksManager.ReviewLink);

        this.Back();
    }

    public void SelectRememberMeLater()
    {
        // Example: "later" at a target of 10 sets the next prompt to battle 15.
        this.NextBattlesPlayedCountToAsk += 5;

        this.Back();
    }

    public void SelectDontAskAgain()
    {
        this.NextBattlesPlayedCountToAsk = -1;

        this.Back();
    }
}
