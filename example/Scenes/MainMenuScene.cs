// MainMenuScene: the menu system with its panels and controllers, and the sea, sky and ships behind it.
using UnityEngine;

public static partial class Scenes
{
	private static void MainMenuScene ()
	{
		// KeepLeaderboardManager runs first. It adds to the persistent root only when
		// LevelLoaderScript.Instance exists and holds no LeaderboardManagerScript yet, so
		// returning to the menu does not add it twice.
		KeepLeaderboardManager ();
		MenuEnviroment ();
		MenuShips ();

		UIPanelManager manager = New<UIPanelManager> ("Menu System", null);
		// The MenuSystemController sits on the manager's own object, and its MainMenu refers back
		// to that same manager.
		manager.gameObject.AddComponent<MenuSystemController> ().MainMenu = manager;
		Transform root = manager.transform;

		// The creation order fixes each panel's vertical offset, because Place reads the root's
		// child count at the time of each call.
		MainPanel (root);
		SingleplayerPanel (root);
		MultiplayerPanels (root);
		ScorePanel (root);
		MainOptionsPanel (root);
		HelpPanel (root);
		CreditsPanel (root);
		ReviewPanel (root);
		LoadingPanel (root);

		// No panel shows until MenuSystemController brings the main one in.
		foreach (UIPanel panel in root.GetComponentsInChildren<UIPanel> ()) {
			// Every panel is active at this point, so GetComponentsInChildren finds all of them
			// before they are switched off.
			panel.gameObject.SetActiveRecursively (false);
		}
	}

	#region Enviroment

	// The day and night waters, sun and moon, switched by the day-and-night controller as the options say.
	private static void MenuEnviroment ()
	{
		GameObject enviroment = New ("Enviroment", null, typeof(DayNightControllerScript), typeof(DayNightScript));
		Transform parent = enviroment.transform;
		DayNightControllerScript dayNight = enviroment.GetComponent<DayNightControllerScript> ();
		// Each half holds a water and a light, which the controller switches together.
		dayNight.DayObjects = new[] { MenuWater ("DayWater", parent), New ("SunPrefab", parent, typeof(Light)) };
		dayNight.NightObjects = new[] { MenuWater ("NightWater", parent), New ("MoonPrefab", parent, typeof(Light)) };
	}

	#endregion

	#region Panels

	private static void MainPanel (Transform root)
	{
		MainMenuController main = Menu<MainMenuController> ("MainPanel", root);
		Transform panel = main.transform;
		// Each target name must match a panel created below, such as "SingleplayerPanel".
		main.SingleplayerButton = ChangePanel ("Singleplayer", panel, "SingleplayerPanel");
		main.MultiplayerButton = ChangePanel ("Multiplayer", panel, "MultiplayerPanel");
		main.ScoreButton = ChangePanel ("Score", panel, "ScorePanel");
		main.OptionsButton = ChangePanel ("Options", panel, "OptionsPanel");
		main.HelpButton = ChangePanel ("Help", panel, "HelpPanel");
		main.CreditsButton = ChangePanel ("Credits", panel, "CreditsPanel");
		main.QuitButton = Button ("Quit", panel, main, "Quit");
		// The rating field is a button that calls ShowRating when pressed.
		main.RatingText = Button ("Rating", panel, main, "ShowRating");
	}

	private static void SingleplayerPanel (Transform root)
	{
		SingleplayerMenuController singleplayer = Menu<SingleplayerMenuController> ("SingleplayerPanel", root);
		Transform panel = singleplayer.transform;
		singleplayer.EasyButton = Button ("Easy", panel, singleplayer, "LoadEasy");
		singleplayer.MediumButton = Button ("Medium", panel, singleplayer, "LoadMedium");
		singleplayer.HardButton = Button ("Hard", panel, singleplayer, "LoadHard");
		singleplayer.ExtremeButton = Button ("Extreme", panel, singleplayer, "LoadExtreme");
		Back (panel);
	}

	// The transports' buttons; the global server and LAN ones bring in their own panels as they start their search.
	private static void MultiplayerPanels (Transform root)
	{
		MultiplayerMenuController multiplayer = Menu<MultiplayerMenuController> ("MultiplayerPanel", root);
		Transform panel = multiplayer.transform;
		multiplayer.BluetoothButton = Button ("Bluetooth", panel, multiplayer, "ShowBluetooth");
		multiplayer.BluetoothInfoLabel = New<SpriteText> ("BluetoothInfo", panel);
		multiplayer.GameCenterButton = Button ("GameCenter", panel, multiplayer, "ShowGameCenter");
		multiplayer.GameCenterInfoLabel = New<SpriteText> ("GameCenterInfo", panel);
		// Target is layered on a change-panel button, so a press both brings in
		// "GlobalServerPanel" and calls ShowGlobalServer. The LAN button below works the same way
		// with "LanPanel".
		multiplayer.GlobalServerButton = Target (ChangePanel ("GlobalServer", panel, "GlobalServerPanel"), multiplayer, "ShowGlobalServer");
		multiplayer.GlobalServerInfoLabel = New<SpriteText> ("GlobalServerInfo", panel);
		multiplayer.LanButton = Target (ChangePanel ("Lan", panel, "LanPanel"), multiplayer, "ShowLan");
		multiplayer.LanInfoLabel = New<SpriteText> ("LanInfo", panel);
		Back (panel);

		GlobalServerMenuController globalServer = Menu<GlobalServerMenuController> ("GlobalServerPanel", root);
		panel = globalServer.transform;
		globalServer.AvailableEnemiesLabel = New<SpriteText> ("AvailableEnemies", panel);
		globalServer.CombatsLabel = New<SpriteText> ("Combats", panel);
		globalServer.AutoMatchEnemyButton = Button ("AutoMatchEnemy", panel, globalServer, "AutoMatchEnemy");
		// Only the global server menu keeps its back button in a field.
		globalServer.BackButton = Back (panel);

		LanMenuController lan = Menu<LanMenuController> ("LanPanel", root);
		panel = lan.transform;
		lan.HostCombatButton = Button ("HostCombat", panel, lan, "HostCombat");
		lan.JoinCombatButton = Button ("JoinCombat", panel, lan, "JoinCombat");
		lan.StatusLabel = New<SpriteText> ("Status", panel);
		// ServerIP is the text field for the address used when joining a LAN combat.
		lan.ServerIPTextField = New<UITextField> ("ServerIP", panel);
		Back (panel);
	}

	private static void ScorePanel (Transform root)
	{
		ScoreMenuController score = Menu<ScoreMenuController> ("ScorePanel", root);
		score.WorldRankingButton = Button ("WorldRanking", score.transform, score, "ShowWorldRanking");
		score.AchievementsButton = Button ("Achievements", score.transform, score, "ShowAchievements");
		Back (score.transform);
	}

	// The options panel as in the board scene, with the nickname; its controller stays out of the panel to apply the saved day and night.
	private static void MainOptionsPanel (Transform root)
	{
		UIPanel panel;
		// OptionsMenu builds the panel without placing it, so Place is applied here. At that
		// moment the root's child count already includes the panel and the OptionsMenu object.
		OptionsMenuController options = OptionsMenu (root, out panel);
		Place (panel);
		options.NicknameTextField = New<UITextField> ("Nickname", panel.transform);
		options.NicknameText = New<SpriteText> ("NicknameText", panel.transform);
	}

	private static void HelpPanel (Transform root)
	{
		HelpMenuController help = Menu<HelpMenuController> ("HelpPanel", root);
		help.BonusText = New<SpriteText> ("BonusText", help.transform);
		// "Type=BonusTypes" makes a radio named "Type" that calls ShowBonusTypesHelpText, while
		// "Bonus" calls ShowBonusHelpText. Setting [0].Value selects the "Bonus" radio at start.
		Pages (help, "Show{0}HelpText", "Bonus", "Type=BonusTypes", "DoubleDamage", "ForceField", "FullDamage", "CrossFire",
			"GhostShip", "Multifire", "Radar", "Teleguided", "VerticalBomber", "HorizontalBomber") [0].Value = true;
		// HelpPages adds its pages only in the Android version.
		HelpPages (help.transform);
		Back (help.transform);
	}

	private static void CreditsPanel (Transform root)
	{
		CreditsMenuController credits = Menu<CreditsMenuController> ("CreditsPanel", root);
		credits.CreditsText = New<SpriteText> ("CreditsText", credits.transform);
		// For example, "GameDesign" becomes a radio that calls ShowGameDesignText.
		Pages (credits, "Show{0}Text", "GameDesign", "ArtAnd3DModeling", "Programming", "Testers", "SoundTrack", "FxSounds", "Font");
		Back (credits.transform);
	}

	// The review question comes in by itself after the battles ReviewItController counts; its answers lead back.
	private static void ReviewPanel (Transform root)
	{
		// The review and loading controllers are sibling objects at the root that hold their
		// panels, so those panels are made with MenuPanel rather than Menu.
		UIPanel panel = MenuPanel ("ReviewPanel", root);
		ReviewItController review = New<ReviewItController> ("ReviewIt", root);
		review.ReviewItPanel = panel;
		review.MessageLabel = New<SpriteText> ("Message", panel.transform);
		review.YesButton = Button ("Yes", panel.transform, review, "SelectYes");
		review.RememberMeLaterButton = Button ("RememberMeLater", panel.transform, review, "SelectRememberMeLater");
		review.DontAskAgainButton = Button ("DontAskAgain", panel.transform, review, "SelectDontAskAgain");
	}

	private static void LoadingPanel (Transform root)
	{
		UIPanel panel = MenuPanel ("LoadingPanel", root);
		LoadingController loading = New<LoadingController> ("Loading", root);
		loading.LoadingPanel = panel;
		loading.ProgressBar = New<UIProgressBar> ("ProgressBar", panel.transform);
	}

	#endregion

	#region Menu helpers

	// A panel away from the centre of the screen (BringIn places it there).
	private static UIPanel MenuPanel (string name, Transform root)
	{
		return Place (Panel (name, root));
	}

	private static UIPanel Place (UIPanel panel)
	{
		// The offset is -20 times the parent's child count, counting the panel itself. For
		// example, the main panel, as the root's first child, lands at y -20, and the global
		// server panel, as the fourth child, lands at y -80. The panel needs a parent.
		panel.transform.localPosition = new Vector3 (0, -20 * panel.transform.parent.childCount, 0);
		return panel;
	}

	// A panel with its controller on it.
	private static T Menu<T> (string name, Transform root) where T : MenuControllerBase
	{
		// The controller is added to the panel's own object, so the panel and its controller share
		// one transform.
		return MenuPanel (name, root).gameObject.AddComponent<T> ();
	}

	private static UIBtnChangePanel ChangePanel (string name, Transform parent, string panel)
	{
		UIBtnChangePanel button = New<UIBtnChangePanel> (name, parent);
		button.panel = panel;
		return button;
	}

	private static UIBtnChangePanel Back (Transform panel)
	{
		// Every back button is named "BackButton" and moves back rather than naming a panel.
		UIBtnChangePanel back = New<UIBtnChangePanel> ("BackButton", panel);
		back.changeType = UIBtnChangePanel.ChangeType.MoveBack;
		return back;
	}

	// One radio button per page ("Name" or "Name=MethodPart"), each showing its page through the controller.
	private static UIRadioBtn[] Pages (MonoBehaviour controller, string method, params string[] pages)
	{
		// One radio is made per entry, in the order given.
		UIRadioBtn[] radios = new UIRadioBtn[pages.Length];

		for (int i = 0; i < pages.Length; i++) {
			// page[0] names the object. The last element fills {0}. Without an '=', both are the
			// same string.
			string[] page = pages [i].Split ('=');
			radios [i] = Target (New<UIRadioBtn> (page [0], controller.transform), controller, string.Format (method, page [page.Length - 1]));
		}

		return radios;
	}

	#endregion
}
