/*
 * Runs the LAN menu, where the player either hosts a combat or joins one by IP address through
 * LanCommunicator. Joining takes two presses and uses the join button's text as its state: the
 * first press shows an IP field prefilled from PlayerPrefs, and the second connects and saves the
 * entered address. Showing the panel resets the buttons and hides the status label and IP field;
 * hiding it closes the LAN session.
 */
using iBattleships.Communication.Lan;
using UnityEngine;

[AddComponentMenu("iBattleships/Menu/LanMenuController")]
public class LanMenuController : MenuControllerBase
{
    #region Fields
    private const string ServerIPKey = "LanMenuController.ServerIP";
    #endregion

    #region Public attributes
    public UIButton HostCombatButton;
    public UIButton JoinCombatButton;
    public SpriteText StatusLabel;
    public UITextField ServerIPTextField;
    #endregion

    #region Constructor
    public LanMenuController()
    {
        // Set in the constructor, so Instance refers to the most recently constructed controller.
        Instance = this;
    }

    public static LanMenuController Instance { get; private set; }
    #endregion

    #region Show/Hide overrides
    protected override void Show()
    {
        // Start clean
        EnableButtons(true);
        StatusLabel.Hide(true);
        ServerIPTextField.Hide(true);

        base.Show();
    }

    protected override void Hide()
    {
        // The session is closed before base.Hide runs, on every exit that goes through Hide.
        LanCommunicator.Instance.CloseSession();
        base.Hide();
    }
    #endregion

    #region Globalization
    protected override void Globalize()
    {
        ITextGlobalization globalization = Globalization.Texts;
        HostCombatButton.Text = globalization.HostCombat;
        JoinCombatButton.Text = globalization.JoinCombat;
    }
    #endregion

    #region Public methods
    public void HostCombat()
    {
        EnableButtons(false);
        StatusLabel.Hide(false);
        // The WaitingEnemyToJoin text is used as a format string, with the local IP address as its
        // argument.
        StatusLabel.Text = string.Format(
            Globalization.Texts.WaitingEnemyToJoin,
            Network.player.ipAddress
            );

        // Lets the connection to work
        LanCommunicator.Instance.HostCombat();
    }

    public void JoinCombat()
    {
        StatusLabel.Hide(false);
        ITextGlobalization globalization = Globalization.Texts;

        // While the button reads JoinCombat, a press only prepares the IP entry. Once it is
        // relabelled ConnectToEnemy, the next press connects.
        if (JoinCombatButton.text.Equals(globalization.JoinCombat))
        {
            // Show server ip textfild and host button
            HostCombatButton.controlIsEnabled = false;
            HostCombatButton.Hide(true);
            StatusLabel.Text = globalization.EnemyIP;
            JoinCombatButton.Text = globalization.ConnectToEnemy;
            ServerIPTextField.Text = ServerIP;
            ServerIPTextField.Hide(false);
        }
        else
        {
            EnableButtons(false);
            StatusLabel.Text = globalization.TryingToConnectToEnemy;

            // Let the connection work
            LanCommunicator.Instance.JoinCombat(ServerIPTextField.Text);
            // Saved after the join call is issued, whatever its outcome, and used to prefill the
            // field the next time it appears.
            ServerIP = ServerIPTextField.Text;
        }
    }

    private string ServerIP
    {
        // Returns an empty string on the first run, before any address has been saved.
        get { return PlayerPrefs.GetString(ServerIPKey, string.Empty); }
        set { PlayerPrefs.SetString(ServerIPKey, value); }
    }

    private void EnableButtons(bool enable)
    {
        HostCombatButton.controlIsEnabled = enable;
        HostCombatButton.Hide(!enable);
        JoinCombatButton.controlIsEnabled = enable;
        JoinCombatButton.Hide(!enable);
    }
    #endregion
}
