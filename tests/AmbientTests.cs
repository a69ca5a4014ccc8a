/*
 * Checks the game's surroundings rather than its rules: day and night scenes with their tower
 * lights, ship parts animated by iTween, object pools, soundtrack and volume, quality levels per
 * version, help pages, and pausing. Each test starts a fresh Session on one version and drives it
 * with menu taps, waits and Messenger events. It then inspects the printed lines, GameObjects
 * found by path, or engine state such as QualitySettings and Time.timeScale.
 */
using System;
using System.Linq;
using iBattleships.Versioning;
using NUnit.Framework;
using UnityEngine;

[TestFixture]
public class AmbientTests
{
	/// <summary>
	/// Main holds a whole tap command prefix, while Options is only a path and needs "tap " or
	/// "slide " in front.
	/// </summary>
	private const string Main = "tap Menu System/MainPanel/", Options = "Menu System/OptionsPanel/";

	private static void Battle (GameVersionFactoryType version = GameVersionFactoryType.Android)
	{
		Session.Start (version);
		Session.Do (Main + "Singleplayer", "tap Menu System/SingleplayerPanel/Easy", "wait 3");
	}

	private static GameObject Find (string path)
	{
		return GameObject.Find (path);
	}

	private static int Moving (string part)
	{
		// Sums the running iTween animations on the named child part of every ship; a ship without
		// that part adds 0.
		return UnityEngine.Object.FindObjectsOfType (typeof(ShipScript)).Select (ship => ((Component)ship).transform.Find (part)).Sum (p => p != null ? iTween.Count (p.gameObject) : 0);
	}

	[Test]
	public void TheMenuIsAtDayOrNightAsTheOptionsSayAndTheTowerLightsFollow ()
	{
		Session.Start (GameVersionFactoryType.Android);
		Session.Do (Main + "Options", "tap " + Options + "DayAndNight/Day");

		Assert.IsNotNull (Find ("Enviroment/SunPrefab"));
		Assert.IsNull (Find ("Enviroment/MoonPrefab"));
		// By day the destroyer's tower light object does not exist at all, rather than merely
		// being switched off.
		Assert.IsNull (Find ("Ships/Destroyer/TowerLight"));

		Assert.IsTrue (Session.Do ("tap " + Options + "DayAndNight/Night").Printed ("DayNightControllerScript: night started (OnlyNight)."));
		Assert.IsNotNull (Find ("Enviroment/NightWater"));
		Assert.IsNull (Find ("Enviroment/DayWater"));
		Light light = Find ("Ships/Cruiser/TowerLight").light;
		bool lit = light.enabled;
		// 0.7 s is expected to span at least one flash of the tower light, so its enabled state
		// must have flipped.
		Session.Do ("wait 0.7");
		Assert.AreNotEqual (lit, light.enabled, "the tower light flashes");

		Session.Do ("tap " + Options + "DayAndNight/Auto");
		// Auto is checked against the machine's local clock: hours 6 through 17 count as day, when
		// the day water exists and the tower light does not.
		bool day = DateTime.Now.Hour >= 6 && DateTime.Now.Hour < 18;
		Assert.AreEqual (day, Find ("Enviroment/DayWater") != null);
		Assert.AreEqual (!day, Find ("Ships/Destroyer/TowerLight") != null);
	}

	[Test]
	public void ShipsPartsMoveByThemselvesInTheMenuAndFromTheCombatStartInBattle ()
	{
		Session.Start (GameVersionFactoryType.Android);
		Assert.Greater (Moving ("CannonBig") + Moving ("Periscope"), 0);

		Session.Do (Main + "Singleplayer", "tap Menu System/SingleplayerPanel/Easy", "wait 3");
		GUIQuadObj frame = Find ("HUD/CombatFrame").GetComponent<GUIQuadObj> ();
		// After deployment but before Start, no ship part animates and the combat frame stays
		// hidden.
		Assert.AreEqual (0, Moving ("CannonBig") + Moving ("Antenna") + Moving ("Proper") + Moving ("Periscope"));
		Assert.IsFalse (frame.Visible);

		Session.Do ("tap Menu System/StartCombatPanel/Start", "wait 1");
		foreach (string part in new[] { "CannonBig", "CannonSmall1", "Antenna", "Proper", "Periscope" }) {
			Assert.Greater (Moving (part), 0, part);
		}
		Assert.IsTrue (frame.Visible);
		// After Start, the frame is visible at full opacity (alpha 1 within 0.001).
		Assert.AreEqual (1f, frame.Tint.a, 0.001f);
	}

	[Test]
	public void ThePoolsReuseWhatSwitchedItselfOff ()
	{
		Battle ();
		string[] pools = { "Bird", "ShipExplosion", "WaterSplash" };
		Func<string, GameObject> take = pool => {
			GameObject go = PoolsManager.GetGameObject (pool, Vector3.zero);
			// Fly or Explode sets each pooled object going; the test expects it to switch itself
			// off within the 10.5 s wait below.
			go.SendMessage (pool == "Bird" ? "Fly" : "Explode", SendMessageOptions.DontRequireReceiver);
			return go;
		};
		var first = pools.Select (take).ToList ();
		var second = pools.Select (take).ToList ();

		// While the first objects are still in use, a second take from each pool must give
		// different objects.
		CollectionAssert.AreNotEqual (first, second);
		Session.Do ("wait 10.5");
		// Once all have switched off, each pool hands back the first object first, then the
		// second, so reuse follows the order of release.
		CollectionAssert.AreEqual (first, pools.Select (take));
		CollectionAssert.AreEqual (second, pools.Select (take));
	}

	[TestCase (true, "GameOverPlayerWonSoundTrack", 0.9f)]
	[TestCase (false, "GameOverPlayerLoseSoundTrack", 0.3f)]
	public void TheSoundtrackFollowsTheMenusTheBattleAndItsResult (bool won, string clip, float volume)
	{
		Session.Start (GameVersionFactoryType.Android);
		Session.Do (Main + "Options", "slide " + Options + "Soundtrack 0.4", "tap " + Options + "BackButton");
		// Only the audio lines of the credits round trip are kept: the credits track, then the
		// default track again on the way back.
		var credits = Session.Do (Main + "Credits", "tap Menu System/CreditsPanel/BackButton").Where (line => line.StartsWith ("audio"));
		AudioSource audio = LevelLoaderScript.Instance.audio;

		Assert.IsTrue (Session.Output.Printed ("audio LevelLoader: play DefaultSoundTrack"));
		Assert.AreEqual (new[] { "audio LevelLoader: play CreditsSoundTrack", "audio LevelLoader: play DefaultSoundTrack" }, credits);
		Session.Do (Main + "Singleplayer", "tap Menu System/SingleplayerPanel/Easy", "wait 3");
		Session.Do ("tap Menu System/StartCombatPanel/Start");
		// The soundtrack slider was set to 0.4, and in combat the track plays at half of it: 0.5 ×
		// 0.4 = 0.2.
		Assert.AreEqual (0.5f * 0.4f, audio.volume, 0.001f);

		Messenger.Send ("OnGameOver", won);
		Assert.AreEqual ("audio LevelLoader: play " + clip, Session.Output.Last (line => line.StartsWith ("audio")));
		// Game-over volume scales the slider too: a win gives 0.9 × 0.4 = 0.36 and a loss 0.3 ×
		// 0.4 = 0.12.
		Assert.AreEqual (volume * 0.4f, audio.volume, 0.001f);
	}

	[TestCase (GameVersionFactoryType.Android, "Good", false)]
	[TestCase (GameVersionFactoryType.iOSClassicBR, "Fastest", false)]
	[TestCase (GameVersionFactoryType.iOSHD, "Fantastic", true)]
	[TestCase (GameVersionFactoryType.MacOSX, "Good", true)]
	public void EachVersionSetsItsQualityAndOnlyBestQualityDevicesKeepTheTowerLights (GameVersionFactoryType version, string level, bool lights)
	{
		Battle (version);
		// Takes the player's ships that carry a tower light controller, then looks up each one's
		// TowerLight child. A missing child yields null.
		var towers = UnityEngine.Object.FindObjectsOfType (typeof(ShipScript)).Cast<ShipScript> ().Where (ship => ship.Board == BoardScript.PlayerBoard && ship.GetComponent<ShipTowerLightController> () != null).Select (ship => ship.transform.Find ("TowerLight"));

		Assert.IsTrue (Session.Output.Printed ("quality " + level));
		Assert.AreEqual (level, QualitySettings.names [QualitySettings.GetQualityLevel ()]);
		Assert.AreEqual (5, towers.Count ());
		// All five tower lights must exist on versions where lights is true, and none may exist on
		// the others.
		Assert.IsTrue (towers.All (tower => (tower != null) == lights));
	}

	[Test]
	public void TheTestRunnerKeepsItsObjectsAndLoadsMainScene ()
	{
		Session.Start (GameVersionFactoryType.Android);
		// After the reset, loading TestScene must lead on its own to MainScene and then the main
		// menu, with the test runner object kept.
		EngineHost.Reset ();
		EngineHost.LoadScene ("TestScene");
		var lines = Session.Do ("wait 1");

		Assert.IsTrue (lines.Printed ("Level MainScene loaded."));
		Assert.AreEqual ("MainMenuScene", Application.loadedLevelName);
		Assert.IsNotNull (Find ("Tests/TestRunner"));
	}

	[Test]
	public void TheAndroidHelpPagesSlideAtATouchInTheChosenLanguage ()
	{
		Session.Start (GameVersionFactoryType.Android);
		// One tap on Language is expected to switch the texts to pt-BR, as the help page name
		// checked below shows.
		Session.Do (Main + "Options", "tap " + Options + "Language", "tap " + Options + "BackButton", Main + "Help");
		Vector3 touch = new Vector3 (Screen.width / 2, Screen.height / 2, 0);
		Input.HostSetMouse (touch, true);
		EngineHost.Frame ();
		// Pressing and releasing at the screen centre around one frame makes a single touch, which
		// should slide the help pages by one.
		Input.HostSetMouse (touch, false);
		Session.Do ("wait 1.5");

		// The page shown is the one whose left inset is minus half the screen width. After one
		// touch it must be the second page.
		GUITexture shown = Find ("Menu System/HelpPanel/HelpPages").GetComponentsInChildren<GUITexture> ().Single (page => page.pixelInset.x == -Screen.width / 2);
		Assert.AreEqual ("HelpPage2.pt-BR", shown.texture.name);
	}

	[Test]
	public void PausingTheApplicationInCombatPausesTheGame ()
	{
		Battle ();
		Session.Do ("tap Menu System/StartCombatPanel/Start", "wait 1");

		// Sends the pause message to every GameObject, as the engine does when the application is
		// suspended.
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType (typeof(GameObject))) {
			go.SendMessage ("OnApplicationPause", true, SendMessageOptions.DontRequireReceiver);
		}

		Assert.IsTrue (TimeManager.Paused);
		Assert.AreEqual (0f, Time.timeScale);
	}
}
