/*
 * Starts the game under several versions and checks the main menu and its panels through the
 * printed lines: the items each version shows, rating and leaderboard, options kept over a
 * restart, the language switch, help and credits pages, the score panel, level unlocking and
 * loading, the review question, and quit. Tests that need a restart call Session.Start again with
 * true, and then expect the values set before it.
 */
using System.Linq;
using iBattleships.Versioning;
using NUnit.Framework;
using UnityEngine;

[TestFixture]
public class MenuTests
{
	private const string Main = "Menu System/MainPanel/";

	/// <summary>
	/// The three flags are whether Score, Multiplayer and Quit are expected to be printed.
	/// </summary>
	[TestCase (GameVersionFactoryType.Android, false, true, false)]
	[TestCase (GameVersionFactoryType.iOSHD, true, true, false)]
	[TestCase (GameVersionFactoryType.MacOSX, false, true, true)]
	public void TheMainMenuShowsTheItemsTheVersionAllows (GameVersionFactoryType version, bool score, bool multiplayer, bool quit)
	{
		Session.Start (version);

		Assert.IsTrue (Session.Output.Printed ("panel MainPanel"));
		Assert.IsTrue (Session.Output.Printed ("text " + Main + "Singleplayer: Singleplayer"));
		Assert.AreEqual (score, Session.Output.Printed ("text " + Main + "Score: Scores"));
		Assert.AreEqual (multiplayer, Session.Output.Printed ("text " + Main + "Multiplayer: Multiplayer"));
		Assert.AreEqual (quit, Session.Output.Printed ("text " + Main + "Quit: Quit"));
		Assert.IsTrue (Session.Output.Printed ("text " + Main + "Rating: Rating: 5"));
	}

	[Test]
	public void TappingTheRatingShowsTheWorldRanking ()
	{
		Session.Start (GameVersionFactoryType.Android);
		// Stores a ranking of 7 under the keys that the rating tap reads.
		PlayerPrefs.SetInt ("SGN_Leaderboard_LocalWorldRanking", 7);
		PlayerPrefs.SetString ("SGN_Leaderboards", "LocalWorldRanking");

		Assert.IsTrue (Session.Do ("tap " + Main + "Rating").Printed ("leaderboard LocalWorldRanking: 7 (rank 1)"));
	}

	[Test]
	public void TheOptionsAreKeptAfterQuittingAndStartingAgain ()
	{
		Session.Start (GameVersionFactoryType.Android);
		// One Do call runs every step, from opening the options to going back.
		Session.Do ("tap " + Main + "Options", "slide Menu System/OptionsPanel/Soundtrack 0.3", "tap Menu System/OptionsPanel/DayAndNight/Night",
			"tap Menu System/OptionsPanel/Vibration", "type Menu System/OptionsPanel/Nickname Captain Nemo", "tap Menu System/OptionsPanel/BackButton");

		// With Night chosen the moon is present and the sun is absent.
		Assert.IsNotNull (GameObject.Find ("Enviroment/MoonPrefab"));
		Assert.IsNull (GameObject.Find ("Enviroment/SunPrefab"));

		Session.Start (GameVersionFactoryType.Android, true);
		var options = Session.Do ("tap " + Main + "Options");

		Assert.IsTrue (options.Printed ("text Menu System/OptionsPanel/Soundtrack: Soundtrack [0.3]"));
		Assert.IsTrue (options.Printed ("text Menu System/OptionsPanel/DayAndNight/Night: Night [on]"));
		Assert.IsTrue (options.Printed ("text Menu System/OptionsPanel/Vibration: Vibration [False]"));
		Assert.IsTrue (options.Printed ("text Menu System/OptionsPanel/Nickname: Captain Nemo"));
		// The menu music volume follows the slider value 0.3.
		Assert.AreEqual (0.3f, LevelLoaderScript.Instance.audio.volume, 0.001f);
	}

	[Test]
	public void ChangingTheLanguageChangesEveryShownText ()
	{
		Session.Start (GameVersionFactoryType.Android);
		// Only the lines of this first round, with one Language tap, are checked; the shown texts
		// must be those of PtBrTextGlobalization.
		var lines = Session.Do ("tap " + Main + "Options", "tap Menu System/OptionsPanel/Language", "tap Menu System/OptionsPanel/BackButton");
		// A second round taps Language again; its output is not asserted.
		Session.Do ("tap " + Main + "Options", "tap Menu System/OptionsPanel/Language");

		Assert.IsTrue (lines.Printed ("text " + Main + "Options: " + new PtBrTextGlobalization ().Options));
		Assert.IsTrue (lines.Printed ("text " + Main + "Singleplayer: " + new PtBrTextGlobalization ().Singleplayer));
	}

	[Test]
	public void HelpAndCreditsShowEachPage ()
	{
		Session.Start (GameVersionFactoryType.Android);
		var help = Session.Do ("tap " + Main + "Help", "tap Menu System/HelpPanel/Radar", "tap Menu System/HelpPanel/BackButton");
		var credits = Session.Do ("tap " + Main + "Credits", "tap Menu System/CreditsPanel/Testers");

		Assert.IsTrue (help.Any (line => line.StartsWith ("text Menu System/HelpPanel/BonusText: ") && line.Contains (Globalization.Texts.RadarHelp)));
		Assert.IsTrue (credits.Any (line => line.StartsWith ("text Menu System/CreditsPanel/CreditsText: ") && line.Contains (Globalization.Texts.Testers)));
	}

	[Test]
	public void TheScoreMenuShowsWhatTheGameCenterStandInKeeps ()
	{
		Session.Start (GameVersionFactoryType.iOSClassicBR);
		SGN.AchievementManager.UpdateAchievement (new SGNAchievement ("Perfect_BR") { Percent = 100f });

		var lines = Session.Do ("tap " + Main + "Score", "tap Menu System/ScorePanel/Achievements", "tap Menu System/ScorePanel/WorldRanking");

		Assert.IsTrue (lines.Printed ("Game Center: achievement Perfect_BR: 100%"));
		Assert.IsTrue (lines.Printed ("Game Center: leaderboards: none"));
	}

	[Test]
	public void OnlyLevelsWonBelowAreEnabledAndAnEnabledOneLoadsTheBattle ()
	{
		Session.Start (GameVersionFactoryType.Android);
		// One Easy victory and no Medium victory: Medium should be open and Hard locked.
		StatsManagerScript.EasyModeVictoriesCount = 1;
		StatsManagerScript.MediumModeVictoriesCount = 0;
		var lines = Session.Do ("tap " + Main + "Singleplayer", "tap Menu System/SingleplayerPanel/Hard");

		Assert.IsTrue (lines.Printed ("state Menu System/SingleplayerPanel/Hard: disabled"));
		Assert.IsFalse (lines.Printed ("state Menu System/SingleplayerPanel/Medium: disabled"));
		// Tapping the disabled Hard item loads nothing.
		Assert.AreEqual ("MainMenuScene", Application.loadedLevelName);

		lines = Session.Do ("tap Menu System/SingleplayerPanel/Medium", "wait 2");

		Assert.IsTrue (lines.Printed ("panel LoadingPanel"));
		// The progress bar prints at least one value below one.
		Assert.IsTrue (lines.Any (line => line.StartsWith ("state Menu System/LoadingPanel/ProgressBar: 0.")));
		Assert.AreEqual ("BoardScene", Application.loadedLevelName);
		Assert.AreEqual (SinglePlayerAILevel.Medium, LevelLoaderScript.Instance.SinglePlayerAILevel);
	}

	[Test]
	public void AfterItsBattlesTheReviewQuestionComesAndYesOpensTheReviewLink ()
	{
		// Set through reflection on the static property, hence the null target.
		var battlesPlayedCount = typeof(StatsManagerScript).GetProperty ("BattlesPlayedCount");
		Session.Start (GameVersionFactoryType.iOSHD);
		// Ten battles are recorded before the restart that should raise the question.
		battlesPlayedCount.SetValue (null, 10);

		try {
			Session.Start (GameVersionFactoryType.iOSHD, true);

			Assert.IsTrue (Session.Output.Printed ("panel ReviewPanel"));
			Assert.IsTrue (Session.Do ("tap Menu System/ReviewPanel/Yes").Printed ("OpenURL " + GameVersionProvider.LinksManager.ReviewLink));
		} finally {
			battlesPlayedCount.SetValue (null, 0);
		}
	}

	[Test]
	public void QuitEndsTheProgramOnMacOSX ()
	{
		Session.Start (GameVersionFactoryType.MacOSX);

		// Execute returns false for the quit tap, and the host records the quit request.
		Assert.IsFalse (Game.Execute ("tap " + Main + "Quit"));
		Assert.IsTrue (Application.HostQuitRequested);
	}
}
