/*
 * Checks that the main menu scene hides the buttons for features the Android build does not offer.
 * These are the multiplayer and score entries on the main panel, and the Bluetooth, Game Center,
 * world ranking and achievements entries on their sub-panels. Each test finds one button by its
 * scene path under "Menu System", reads its button component, asserts IsHidden and then completes
 * at once without waiting. The tests share no state and need no call order.
 */
using UnityEngine;
using Skahal.HUD.EZGUI;
using iBattleships.Tests;
using static Globalization;
using NUnit.Framework;

public class MainMenuAndroidVersionTest : TestScript
{
	public MainMenuAndroidVersionTest ():base()
	{
	}


	public TestMethodState When_not_supports_bluetooth_and_game_center_not_shows_multiplayer_button(TestMethodState testMethod)
	{
		// GameObject.Find returns null when the path does not match, so a renamed panel or button
		// shows up as a NullReferenceException on the next line instead of a failed assertion.
		var multiplayer = GameObject.Find("Menu System/MainPanel/Multiplayer");
		// Main-panel entries are read as UIBtnChangePanel, while sub-panel entries are read as
		// UIButton; asking for a component type the object lacks gives null.
		var button = multiplayer.GetComponent<UIBtnChangePanel>();
		Assert.IsTrue(button.IsHidden(), "Multiplayer button should be hidden when bluetooth and game center are not supported.");
		return testMethod.Complete();
	}

	public TestMethodState When_not_supports_bluetooth_not_shows_Bluetooth_button(TestMethodState testMethod)
	{
		var bluetooth = GameObject.Find("Menu System/MultiplayerPanel/Bluetooth");
		var button = bluetooth.GetComponent<UIButton>();
		Assert.IsTrue(button.IsHidden(), "Bluetooth button should be hidden when bluetooth is not supported.");
		return testMethod.Complete();
	}


	public TestMethodState When_not_supports_Game_Center_not_shows_GameCenter_button(TestMethodState testMethod)
	{
		var gameCenter = GameObject.Find("Menu System/MultiplayerPanel/GameCenter");
		var button = gameCenter.GetComponent<UIButton>();
		Assert.IsTrue(button.IsHidden(), "GameCenter button should be hidden when Game Center is not supported.");
		return testMethod.Complete();
	}


	public TestMethodState When_not_supports_achievements_and_leaderboards_not_shows_score_button(TestMethodState testMethod)
	{
		var score = GameObject.Find("Menu System/MainPanel/Score");
		var button = score.GetComponent<UIBtnChangePanel>();
		Assert.IsTrue(button.IsHidden(), "Score button should be hidden when achievements and leaderboards are not supported.");
		return testMethod.Complete();
	}

	public TestMethodState When_not_supports_leaderboards_not_shows_World_Ranking_button(TestMethodState testMethod)
	{
		var worldRanking = GameObject.Find("Menu System/ScorePanel/WorldRanking");
		var button = worldRanking.GetComponent<UIButton>();
		Assert.IsTrue(button.IsHidden(), "World Ranking button should be hidden when leaderboards are not supported.");
		return testMethod.Complete();
	}

	public TestMethodState When_not_supports_achievements_not_shows_Achievements_button(TestMethodState testMethod)
	{
		var achievements = GameObject.Find("Menu System/ScorePanel/Achievements");
		var button = achievements.GetComponent<UIButton>();
		Assert.IsTrue(button.IsHidden(), "Achievements button should be hidden when leaderboards are not supported.");
		return testMethod.Complete();
	}
}
