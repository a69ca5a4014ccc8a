// BoardScene: the HUD and the in-combat menus, with their serialized references and button targets.
using System;
using UnityEngine;

public static partial class Scenes
{
	#region HUD

	// The bars, indicators and camera buttons; the pause and fast-play buttons come in with the combat panel.
	private static void BoardHud (Camera worldCamera, Transform combatPanel)
	{
		// The HUD has its own orthographic camera, placed high above the sea at y 500. Both
		// cameras are handed to HUDResolutionController below.
		Camera hudCamera = New<Camera> ("HUD Camera", null);
		hudCamera.orthographic = true;
		hudCamera.orthographicSize = 10;
		hudCamera.transform.position = new Vector3 (0, 500, 0);
		Transform hud = New ("HUD", null).transform;

		// The flag picks the side. The player's bar becomes a left element of the resolution
		// controller and the enemy's bar a right one.
		BonusBarController playerBonusBar = BonusBar ("PlayerBonusBar", hud, true);
		BonusBarController enemyBonusBar = BonusBar ("EnemyBonusBar", hud, false);

		EnergyBarController energyBar = New<EnergyBarController> ("EnergyBar", hud);
		energyBar.PlayerEnergyBar = New<UIProgressBar> ("PlayerEnergy", energyBar.transform);
		energyBar.EnemyEnergyBar = New<UIProgressBar> ("EnemyEnergy", energyBar.transform);

		// One pass per side, giving names such as "PlayerShipsBar" and "EnemyComboIndicator".
		foreach (bool isPlayer in new[] { true, false }) {
			string side = isPlayer ? "Player" : "Enemy";
			ShipsBarController shipsBar = New<ShipsBarController> (side + "ShipsBar", hud);
			shipsBar.IsPlayerBar = isPlayer;
			shipsBar.ShipsBarContainer = New ("Ships", shipsBar.transform);

			// This makes six buttons. The index suffix keeps the names unique where a class
			// appears twice, as with Destroyer_0 and Destroyer_1.
			foreach (string ship in new[] { "Submarine_0", "Destroyer_0", "Destroyer_1", "Cruiser_0", "Cruiser_1", "Battleship_0" }) {
				New<UIButton> (ship, shipsBar.ShipsBarContainer.transform);
			}

			ComboIndicatorController combo = New<ComboIndicatorController> (side + "ComboIndicator", hud);
			combo.IsPlayerComboIndicator = isPlayer;
			combo.MessageHolder = New<SpriteText> ("Message", combo.transform);
		}

		CurrentTurnIndicatorController turn = New<CurrentTurnIndicatorController> ("CurrentTurnIndicator", hud);
		turn.Message = New<SpriteText> ("Message", turn.transform);
		BottomMessageBarController bottomBar = New<BottomMessageBarController> ("BottomMessageBar", hud);
		bottomBar.MessageHolder = New<SpriteText> ("Message", bottomBar.transform);

		// Each view gets its own controller object named after the enum value, such as "EnemyTop".
		// Its child button, "EnemyTopButton", calls Execute on that controller.
		foreach (CameraView view in new[] { CameraView.EnemyTop, CameraView.PlayerTop }) {
			CameraSelectionButtonController selection = New<CameraSelectionButtonController> (view.ToString (), hud);
			selection.CameraView = view;
			selection.Button = Button (view + "Button", selection.transform, selection, "Execute");
		}

		// The controllers sit under the HUD, but their toggles are parented under the combat
		// panel, so the toggles show and hide with that panel. The states are given in order, so
		// "Resumed" is the pause toggle's first state.
		PauseButtonController pause = New<PauseButtonController> ("PauseButton", hud);
		pause.PauseButton = Toggle ("Pause", combatPanel, pause, "PauseOrResume", "Resumed", "Paused");
		FastPlayBarController fastPlay = New<FastPlayBarController> ("FastPlayBar", hud);
		fastPlay.FastPlayButton = Toggle ("FastPlay", combatPanel, fastPlay, "EnableOrDisableFastPlay", "Off", "On");

		HelpInGameScript help = New ("HelpInGame", hud, typeof(GUITexture), typeof(HelpInGameScript)).GetComponent<HelpInGameScript> ();
		help.HelpBubbleDeploy = Prefabs.Texture ("HelpBubbleDeploy");
		help.HelpBubbleFire = Prefabs.Texture ("HelpBubbleFire");
		help.HelpBubbleBonus = Prefabs.Texture ("HelpBubbleBonus");
		help.HelpBubbleForceField = Prefabs.Texture ("HelpBubbleForceField");

		// The resolution controller gets only the bottom bar and the two bonus bars as edge
		// elements. Every other HUD object is left out of its lists.
		HUDResolutionController resolution = New<HUDResolutionController> ("HUDResolution", hud);
		resolution.WorldCamera = worldCamera;
		resolution.HUDCamera = hudCamera;
		resolution.BottomElements = new[] { bottomBar.gameObject };
		resolution.LeftElements = new[] { playerBonusBar.gameObject };
		resolution.RightElements = new[] { enemyBonusBar.gameObject };

		New ("DebugBar", hud, typeof(DebugBarScript));
	}

	// A bonus bar: its messages and one button per bonus class, each executing the bar's current bonus.
	private static BonusBarController BonusBar (string name, Transform hud, bool isPlayer)
	{
		// The bar reads its AudioSource right after creation to stop it from playing on awake.
		BonusBarController bar = New<BonusBarController> (name, hud);
		bar.IsPlayerBonusBar = isPlayer;
		bar.BonusCaughtSound = Prefabs.Clip ("BonusCaught");
		bar.audio.playOnAwake = false;
		Transform container = New ("BonusBarContainer", bar.transform).transform;
		bar.BonusBarContainer = container.gameObject;

		// These message objects are created by name only. No field of the bar is assigned to them.
		foreach (string message in new[] { "InfoMessage", "InstructionMessage", "BonusCaughtMessage" }) {
			New<SpriteText> (message, container);
		}

		// Every bonus button calls the same method, ExecuteCurrentBonusForPlayer, so which button
		// is pressed does not choose a bonus in this wiring. Each button gets its own AudioSource
		// with the BonusClick clip, and playOnAwake is off so nothing sounds at creation.
		foreach (Type bonus in BonusTypes) {
			UIButton button = Button (bonus.Name, container, bar, "ExecuteCurrentBonusForPlayer");
			AudioSource click = button.gameObject.AddComponent<AudioSource> ();
			click.playOnAwake = false;
			click.clip = Prefabs.Clip ("BonusClick");
			button.soundOnClick = click;
		}

		return bar;
	}

	#endregion

	#region Menus

	// The panels under one UIPanelManager; the start-combat panel comes in first. Returns the combat panel.
	private static UIPanel BoardMenus (out UIPanel[] hidden)
	{
		UIPanelManager manager = New<UIPanelManager> ("Menu System", null);
		Transform root = manager.transform;

		UIPanel startPanel = Panel ("StartCombatPanel", root);
		// The start panel is the manager's initial panel. It is also left out of the hidden list,
		// so it is the panel showing when the battle scene opens.
		manager.initialPanel = startPanel;
		StartCombatMenuController start = startPanel.gameObject.AddComponent<StartCombatMenuController> ();
		start.PanelManager = manager;
		start.RedeployButton = Button ("Redeploy", startPanel.transform, start, "Redeploy");
		start.RotateButton = Button ("Rotate", startPanel.transform, start, "Rotate");
		start.StartButton = Button ("Start", startPanel.transform, start, "StartCombat");

		UIPanel combatPanel = Panel ("CombatPanel", root);
		// The combat menu's controller is a sibling object at the root that points at the panel;
		// it does not sit on the panel.
		New<CombatMenuController> ("CombatMenu", root).Panel = combatPanel;

		// The pause panel stays active away from the screen: the multiplayer status finds it to switch it off.
		UIPanel pausePanel = Panel ("PausePanel", root);
		// Panel sets this flag to true, and it is overridden here.
		pausePanel.deactivateAllOnDismiss = false;
		PauseMenuController pause = New<PauseMenuController> ("PauseMenu", root);
		pause.PausePanel = pausePanel;
		pause.InfoLabel = New<SpriteText> ("Info", pausePanel.transform);
		pause.SubInfoLabel = New<SpriteText> ("SubInfo", pausePanel.transform);
		pause.ResumeButton = Button ("Resume", pausePanel.transform, pause, "Resume");
		// The target name must match the panel that OptionsMenu creates as "OptionsPanel".
		pause.OptionsButton = New<UIBtnChangePanel> ("Options", pausePanel.transform);
		pause.OptionsButton.panel = "OptionsPanel";
		pause.QuitButton = Button ("Quit", pausePanel.transform, pause, "Quit");
		UIPanel optionsPanel;
		pause.OptionsMenuController = OptionsMenu (root, out optionsPanel);

		UIPanel gameOverPanel = Panel ("GameOverPanel", root);
		GameOverMenuController gameOver = New<GameOverMenuController> ("GameOverMenu", root);
		gameOver.Panel = gameOverPanel;
		gameOver.Title = New<SpriteText> ("Title", gameOverPanel.transform);
		gameOver.SubTitle = New<SpriteText> ("SubTitle", gameOverPanel.transform);
		gameOver.RatingMessage = New<SpriteText> ("Rating", gameOverPanel.transform);
		// The Try and BackToMainMenu buttons get no method target here.
		gameOver.TryButton = New<UIButton> ("Try", gameOverPanel.transform);
		gameOver.BackToMainMenuButton = New<UIButton> ("BackToMainMenu", gameOverPanel.transform);

		UIPanel statusPanel = Panel ("MultiplayerStatusPanel", root);
		MultiplayerStatusMenuController status = New<MultiplayerStatusMenuController> ("MultiplayerStatusMenu", root);
		status.Panel = statusPanel;
		status.Message = New<SpriteText> ("Message", statusPanel.transform);
		status.BackToMainMenu = Button ("BackToMainMenu", statusPanel.transform, status, "Quit");

		UIPanel loadingPanel = Panel ("LoadingPanel", root);
		LoadingController loading = New<LoadingController> ("Loading", root);
		loading.LoadingPanel = loadingPanel;
		loading.ProgressBar = New<UIProgressBar> ("ProgressBar", loadingPanel.transform);

		// The start and pause panels are not in this list, so both stay active.
		hidden = new[] { combatPanel, optionsPanel, gameOverPanel, statusPanel, loadingPanel };
		return combatPanel;
	}

	// The options panel as in the main menu: sliders, day-and-night radios, vibration and language toggles, back.
	internal static OptionsMenuController OptionsMenu (Transform manager, out UIPanel panel)
	{
		// This method is shared with the main menu, where MainOptionsPanel adds the nickname
		// controls and moves the panel.
		panel = Panel ("OptionsPanel", manager);
		OptionsMenuController options = New<OptionsMenuController> ("OptionsMenu", manager);
		options.OptionsPanel = panel;
		options.SoundtrackSlider = New<UISlider> ("Soundtrack", panel.transform);
		options.FxSoundsSlider = New<UISlider> ("FxSound", panel.transform);
		options.DayAndNightText = New<SpriteText> ("DayAndNight", panel.transform);
		Transform dayAndNight = options.DayAndNightText.transform;
		// All three radios call ChangeDayAndNight. They are parented under the label rather than
		// the panel.
		options.AutoDayAndNightRadio = Radio ("Auto", dayAndNight, options);
		options.DayRadio = Radio ("Day", dayAndNight, options);
		options.NightRadio = Radio ("Night", dayAndNight, options);
		// The language toggle's state strings are the culture names "en-US" and "pt-BR", in that
		// order.
		options.VibrationToggle = Toggle ("Vibration", panel.transform, options, "ChangeVibration", "True", "False");
		options.LanguageToggle = Toggle ("Language", panel.transform, options, "ChangeLanguage", "en-US", "pt-BR");
		// MoveBack returns to the previous panel instead of naming a target panel.
		New<UIBtnChangePanel> ("BackButton", panel.transform).changeType = UIBtnChangePanel.ChangeType.MoveBack;
		return options;
	}

	#endregion

	#region EZGUI helpers

	/// <summary>
	/// Every panel made here hides all its children when dismissed, unless a caller resets the
	/// flag, as the pause panel does.
	/// </summary>
	private static UIPanel Panel (string name, Transform manager)
	{
		UIPanel panel = New<UIPanel> (name, manager);
		panel.deactivateAllOnDismiss = true;
		return panel;
	}

	private static UIButton Button (string name, Transform parent, MonoBehaviour target, string method)
	{
		return Target (New<UIButton> (name, parent), target, method);
	}

	private static UIRadioBtn Radio (string name, Transform parent, OptionsMenuController options)
	{
		return Target (New<UIRadioBtn> (name, parent), options, "ChangeDayAndNight");
	}

	/// <summary>
	/// The states are stored in the order given, so the first argument after the method name is the
	/// toggle's first state.
	/// </summary>
	private static UIStateToggleBtn Toggle (string name, Transform parent, MonoBehaviour target, string method, params string[] states)
	{
		UIStateToggleBtn toggle = Target (New<UIStateToggleBtn> (name, parent), target, method);
		toggle.states = states;
		return toggle;
	}

	/// <summary>
	/// The generic parameter keeps the control's own type, so callers get a UIButton, UIRadioBtn or
	/// UIStateToggleBtn back. The method is stored as a string, so it must name a method on the
	/// target.
	/// </summary>
	private static T Target<T> (T control, MonoBehaviour target, string method) where T : AutoSpriteControlBase
	{
		control.scriptWithMethodToInvoke = target;
		control.methodToInvoke = method;
		return control;
	}

	#endregion
}
