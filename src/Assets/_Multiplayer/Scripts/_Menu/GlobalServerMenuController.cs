/*
 * Drives the global server menu, where the player sees live server statistics and can ask to be
 * auto-matched with an enemy. On Show, the menu subscribes to the client's server-info and
 * game-created events and starts a coroutine that requests server info every five seconds. Each
 * reply stores the counts and rebuilds the labels through Globalize. Auto-matching stops the
 * polling, disables the button and requests a game; the game-created event then shows the enemy on
 * the button. Hide, and an application pause while the menu is visible, stop the polling and close
 * the session.
 */
using System.Collections;
using System.Globalization;
using Skahal.HUD.EZGUI;
using iBattleships.Communication.GlobalServer;
using UnityEngine;

[AddComponentMenu("iBattleships/Menu/GlobalServerMenuController")]
public class GlobalServerMenuController : MenuControllerBase
{
    #region Fields
    /// <summary>
    /// Counts from the latest server reply, shown by Globalize; they stay at zero until the first
    /// reply.
    /// </summary>
    private int m_availablePlayersCount;
    private int m_gamesCount;
    /// <summary>
    /// Loop condition of RefreshServerInfo, cleared by StopRefreshServerInfo.
    /// </summary>
    private bool m_keepRefreshingServerInfo;
    #endregion

    #region Public attributes
    public UIBtnChangePanel BackButton;
    public SpriteText AvailableEnemiesLabel;
    public SpriteText CombatsLabel;
    public UIButton AutoMatchEnemyButton;
    #endregion

    #region Public properties
    public static GlobalServerMenuController Instance { get; private set; }
    #endregion 

    #region Constructor
    public GlobalServerMenuController() 
    {
        Instance = this;
    }
    #endregion Constructor

    #region Show/Hide
    protected override void Show()
    {
        base.Show();
        // Re-enabled on each Show, since AutoMatchEnemy disables it.
        AutoMatchEnemyButton.controlIsEnabled = true;

        // Prepare refresh
        m_keepRefreshingServerInfo = true;
        // Subscribed on every Show and removed again in StopRefreshServerInfo and Hide.
        GlobalServerClient.Instance.ServerInfoReceived += HandleGlobalServerClientInstanceServerInfoReceived;
        GlobalServerClient.Instance.GameCreated += HandleGlobalServerClientInstanceGameCreated;

        // Refresh status
        StartCoroutine(RefreshServerInfo());
    }

    private IEnumerator RefreshServerInfo()
    {
        // Requests once right away, then again after each five-second wait for as long as the flag
        // stays true.
        while (m_keepRefreshingServerInfo)
        {
            GlobalServerClient.Instance.RefreshServerInfo();

            // Wait 5 seconds before call again
            yield return new WaitForSeconds(5f);
        }
    }

    private void StopRefreshServerInfo()
    {
        // GameCreated stays subscribed here, so an auto-match still receives the found enemy after
        // polling stops.
        GlobalServerClient.Instance.ServerInfoReceived -= HandleGlobalServerClientInstanceServerInfoReceived;
        StopCoroutine("RefreshServerInfo");
        m_keepRefreshingServerInfo = false;
    }

    private void HandleGlobalServerClientInstanceServerInfoReceived(object sender, GlobalServerInfoReceivedEventArgs e)
    {
        m_availablePlayersCount = e.AvailablePlayersCount;
        m_gamesCount = e.GamesCount;

        // Globalize also resets the button to the auto-match prompt. Because AutoMatchEnemy
        // unsubscribes first, the searching text is not overwritten by this.
        Globalize();
    }

    private void HandleGlobalServerClientInstanceGameCreated(object sender, GlobalServerGameCreatedEventArgs e)
    {
        if (AutoMatchEnemyButton.gameObject != null)
        {
            // The button shows the matched enemy's name and device.
            AutoMatchEnemyButton.Text = string.Format(Globalization.Texts.EnemyFound,
                                                      e.Enemy.Name,
                                                      e.Enemy.Device);
        }
    }

    protected override void Hide()
    {
        base.Hide();
        StopRefreshServerInfo();
        // Hide also drops the game-created subscription and closes the server session.
        GlobalServerClient.Instance.GameCreated -= HandleGlobalServerClientInstanceGameCreated;
        GlobalServerCommunicator.Instance.CloseSession();
    }
    #endregion

    #region Globalization
    protected override void Globalize()
    {
        ITextGlobalization globalization = Globalization.Texts;
        // The current UI culture sets the number format, such as digit grouping, for the counts.
        AvailableEnemiesLabel.Text = string.Format(CultureInfo.CurrentUICulture,
                                                   globalization.AvailableEnemiesToCombat,
                                                   m_availablePlayersCount);
        CombatsLabel.Text = string.Format(CultureInfo.CurrentUICulture,
                                          globalization.CombatsAroundTheWorld,
                                          m_gamesCount);
        AutoMatchEnemyButton.Text = globalization.TapToAutoMatchEnemy;
    }
    #endregion

    #region Public methods
    public void AutoMatchEnemy()
    {
        // Polling stops first, so later server info cannot rerun Globalize and replace the
        // searching text.
        StopRefreshServerInfo();
        AutoMatchEnemyButton.controlIsEnabled = false;
        AutoMatchEnemyButton.Text = Globalization.Texts.LookingForYourEnemy;
        // The result arrives through the GameCreated handler.
        GlobalServerClient.Instance.CreateGame();
    }

    private void OnApplicationPause(bool pause)
    {
        // Only a pause while this menu is visible closes the session and leaves the menu by
        // simulating a tap on the back button.
        if (pause && IsVisible)
        {
            StopRefreshServerInfo();
            GlobalServerCommunicator.Instance.CloseSession();
            BackButton.SimulateTap();
        }
    }
    #endregion
}
