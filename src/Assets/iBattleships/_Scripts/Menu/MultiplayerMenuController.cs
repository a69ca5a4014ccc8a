/*
 * Runs the multiplayer menu through DefaultMultiplayerMenuStrategy, and its button handlers
 * forward to that strategy. Initialize hides the button and label of each transport the game
 * version's communication manager does not support, then nudges the layout.
 * LoadMultiplayerViaGameCenter can be called from any scene. In the main menu scene it starts the
 * GameCenter load at once. Elsewhere it sets a static flag and loads the main menu, and the flag
 * is consumed by Initialize there. Hide also closes the communicator session through the strategy.
 */
using System;
using UnityEngine;
using Skahal;
using Skahal.Logging;
using Skahal.Localization;

using iBattleships.Versioning;
using iBattleships.Menu.Strateties;
using iBattleships.Menu.Strateties.Defaults;

[AddComponentMenu("iBattleships/Menu/MultiplayerMenuController")]
public class MultiplayerMenuController : MenuControllerWithStrategyBase<IMultiplayerMenuStrategy> 
{
	/// <summary>
	/// Being static, the flag survives the scene load that recreates this controller.
	/// </summary>
	private static bool s_autoLoadGameCenterMultiplayer	= false;

	public UIButton BluetoothButton;
	public SpriteText BluetoothInfoLabel;

	public UIButton GameCenterButton;
	public SpriteText GameCenterInfoLabel;

	public UIButton GlobalServerButton;
	public SpriteText GlobalServerInfoLabel;

	public UIButton LanButton;
	public SpriteText LanInfoLabel;

	public MultiplayerMenuController () : base(new DefaultMultiplayerMenuStrategy ())
	{
		Instance = this;
	}

	#region Instance

	public static MultiplayerMenuController Instance	{ get; private set; }

	#endregion

	public static void LoadMultiplayerViaGameCenter ()
	{
		if (Application.loadedLevelName.Equals ("MainMenuScene")) {
			// This relies on Instance already pointing to the main menu's controller.
			Instance.PerformLoadMultiplayerViaGameCenter ();
		} else {
			s_autoLoadGameCenterMultiplayer	= true;
			LevelLoaderScript.Instance.LoadLevel ("MainMenuScene");
		}
	}

	private void PerformLoadMultiplayerViaGameCenter ()
	{
		Strategy.AutoLoadMultiplayerViaGameCenter ();
	}

	protected override void Initialize ()
	{
		base.Initialize ();

		if (s_autoLoadGameCenterMultiplayer) {
			// The flag is cleared before the load starts, so the automatic GameCenter load runs
			// once per request.
			s_autoLoadGameCenterMultiplayer	= false;
			PerformLoadMultiplayerViaGameCenter ();
		}

		IGameVersionCommunicationManager communicationManager	= GameVersionProvider.CommunicationManager;

		if (!communicationManager.SupportsGlobalServer) {
			GlobalServerButton.Hide (true);
			GlobalServerInfoLabel.Hide (true);
		}

		if (!communicationManager.SupportsGameCenter) {
			GameCenterButton.Hide (true);
			GameCenterInfoLabel.Hide (true);
		}

		if (!communicationManager.SupportsBluetooth) {
			BluetoothButton.Hide (true);
			BluetoothInfoLabel.Hide (true);
		}

		if (!communicationManager.SupportsLan) {
			LanButton.Hide (true);
			LanInfoLabel.Hide (true);
		}

		FixMenuItemsPositions ();
	}

	private void FixMenuItemsPositions ()
	{
		// When Global Server is the only visible one of Global Server, GameCenter and Bluetooth,
		// it moves down 2.5 units; the LAN button plays no part in this check.
		if (!GlobalServerButton.IsHidden () && GameCenterButton.IsHidden () && BluetoothButton.IsHidden ()) {
			GlobalServerButton.transform.position	+= new Vector3 (0, -2.5f, 0);
		}
	}

	protected override void Globalize ()
	{
		ITextGlobalization i18n		= Globalization.Texts;

		BluetoothButton.Text		= i18n.Bluetooth;
		BluetoothInfoLabel.Text		= i18n.BluetoothInfo;

		GameCenterButton.Text		= i18n.GameCenter;
		GameCenterInfoLabel.Text	= i18n.GameCenterInfo;

		GlobalServerButton.Text		= i18n.GlobalServer;
		GlobalServerInfoLabel.Text	= i18n.GlobalServerInfo;

		LanButton.Text				= i18n.Lan;
		LanInfoLabel.Text			= i18n.LanInfo;
	}

	protected override void Show ()
	{
		base.Show ();

		SHLog.Debug ("MultiplayerMenuController.Show");
	}
		
	protected override void Hide ()
	{
		base.Hide ();

		// The session is closed after the base hide, so leaving this menu ends any peer search in
		// progress.
		Strategy.HideMenu ();

		SHLog.Debug ("MultiplayerMenuController.Hide");
	}

	public void ShowGameCenter ()
	{
		Strategy.ShowGameCenter ();
	}

	public void ShowBluetooth ()
	{
		Strategy.ShowBluetooth ();
	}
		
	public void ShowGlobalServer ()
	{
		Strategy.ShowGlobalServer ();
	}

	public void ShowLan ()
	{
		Strategy.ShowLan ();
	}
}
