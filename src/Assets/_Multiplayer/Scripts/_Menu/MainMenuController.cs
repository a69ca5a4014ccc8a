/*
 * Sets up the main menu. On initialization it hides the score, multiplayer and quit buttons
 * according to the capabilities reported by GameVersionProvider, then shifts the remaining buttons
 * to close the gap left by a hidden score button. Globalize fills every button label and the
 * rating line, and Show broadcasts a message. The remaining public methods open the leaderboards
 * or quit the application.
 */
using System.Globalization;
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Menu/MainMenuController")]
public class MainMenuController : MenuControllerBase
{
    #region Public attributes
    public UIBtnChangePanel SingleplayerButton;
    public UIBtnChangePanel MultiplayerButton;
    public UIBtnChangePanel ScoreButton;
    public UIBtnChangePanel OptionsButton;
    public UIBtnChangePanel HelpButton;
    public UIBtnChangePanel CreditsButton;
    public UIButton QuitButton;
    public UIButton RatingText;
    #endregion

    #region Initialization
    protected override void Initialize()
    {
        base.Initialize();

        // Score?
        IGameVersionSocialGamingNetworkManager socialGamingNetworkManager = GameVersionProvider.SocialGamingNetworkManager;
        // The score button is hidden when the version has no score item or supports neither
        // leaderboards nor achievements; for example, leaderboards without achievements still keep
        // the button.
        if (!GameVersionProvider.UIManager.HasScoreMenuItem
            || (!socialGamingNetworkManager.SupportsLeaderboards && !socialGamingNetworkManager.SupportsAchievements))
        {
            ScoreButton.Hide(true);
        }

        // Communication?
        IGameVersionCommunicationManager communicationManager = GameVersionProvider.CommunicationManager;
        // Multiplayer stays visible if any one of the three transports is supported.
        if (!communicationManager.SupportsBluetooth && !communicationManager.SupportsGameCenter && !communicationManager.SupportsGlobalServer)
        {
            MultiplayerButton.Hide(true);
        }

        // Quit?
        if (!GameVersionProvider.UIManager.HasQuitMenuItem)
        {
            QuitButton.Hide(true);
        }

        // Fix menu items positions
        FixMenuItemsPositions();
    }

    /// <summary>
    /// Must run after the hiding above because it reads ScoreButton.IsHidden(). The offsets are
    /// added to the current positions, so a second call would move the buttons again.
    /// </summary>
    private void FixMenuItemsPositions()
    {
        if (ScoreButton.IsHidden())
        {
            QuitButton.transform.position += new Vector3(1.25f, 1.7f, 0);
            CreditsButton.transform.position += new Vector3(1.25f, 2f, 0);
            HelpButton.transform.position += new Vector3(.5f, 1.9f, 0);
            OptionsButton.transform.position += new Vector3(0, 2f, 0);
        }
    }
    #endregion

    #region Abstract methods override
    protected override void Show()
    {
        base.Show();
        Messenger.Send("OnMainMenuLoaded");
    }
    #endregion

    #region Globalization
    protected override void Globalize()
    {
        ITextGlobalization globalization = Globalization.Texts;
        SingleplayerButton.Text = globalization.Singleplayer;
        MultiplayerButton.Text = globalization.Multiplayer;
        ScoreButton.Text = globalization.Scores;
        OptionsButton.Text = globalization.Options;
        HelpButton.Text = globalization.Help;
        CreditsButton.Text = globalization.Credits;
        QuitButton.Text = globalization.Quit;

        // The number is formatted with the current UI culture, while the "Rating:" label is a
        // fixed string not taken from Globalization.
        RatingText.Text = string.Format(CultureInfo.CurrentUICulture, "Rating: {0}", PlayerInfo.Rating);
    }
    #endregion

    #region Public methods
    public void ShowRating()
    {
        SGN.UIManager.ShowLeaderboards();
    }
    #endregion

    public void Quit()
    {
        Application.Quit();
    }
}
