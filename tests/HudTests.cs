/*
 * Plays Easy battles from fixed seeds and checks what the battle screen prints: energy bars,
 * sunk-ship markers, combo, turn and bottom messages, the view buttons with the camera, and pause,
 * options and quit. StartBattle seeds Random after Session.Start so that fleets and computer moves
 * repeat. WaitFor and FireAt advance the game half a second at a time and collect the printed
 * lines that the tests search. ComboProbe is registered with Messenger to record the combo sizes
 * the game reports.
 */
using System.Collections.Generic;
using System.Linq;
using iBattleships.Versioning;
using NUnit.Framework;
using UnityEngine;

// The battle screen: the HUD tells what happens, the views switch, the game pauses and resumes.
[TestFixture]
public class HudTests
{
	/// <summary>
	/// The prefix of every bottom message bar line.
	/// </summary>
	private const string Bottom = "text HUD/BottomMessageBar/Message: ";

	private static List<string> StartBattle (int seed)
	{
		Session.Start (GameVersionFactoryType.Android);
		// Seeded after Session.Start so that the battle, not the menu, runs from this seed.
		Random.seed = seed;
		return Session.Do ("tap Menu System/MainPanel/Singleplayer", "tap Menu System/SingleplayerPanel/Easy", "wait 2", "tap Menu System/StartCombatPanel/Start", "wait 3");
	}

	// Waits until the game answers true, half a second at a time.
	private static List<string> WaitFor (System.Func<bool> until, float seconds = 30)
	{
		var lines = new List<string> ();
		// With the default 30 seconds this makes at most 60 steps.
		for (float t = 0; t < seconds && !until (); t += 0.5f) {
			lines.AddRange (Session.Do ("wait 0.5"));
		}
		Assert.IsTrue (until ());
		return lines;
	}

	// In the player's turn, touches twice (aim, fire) a square not hit yet, the first the game answers true for.
	private static List<string> FireAt (System.Func<SquareScript, bool> wanted)
	{
		List<string> lines = WaitFor (() => PlayerScript.Instance.CanFire);
		// OrderBy puts the squares for which wanted is true first, since false sorts before true;
		// if none is wanted, the first unhit square is used.
		SquareScript square = BoardScript.EnemyBoardScript.GetSquaresNotHit ().OrderBy (s => !wanted (s)).First ();
		string touch = "touch EnemyBoard " + square.BoardVerticalIndex + " " + square.BoardHorizontalIndex;
		// The wait lets the missile start before the next check.
		lines.AddRange (Session.Do (touch, touch, "wait 1"));
		return lines;
	}

	private static MissileScript Missile ()
	{
		// The first active missile, or null when none is in flight; inactive missiles are skipped.
		return Object.FindObjectsOfType (typeof(MissileScript)).Cast<MissileScript> ().FirstOrDefault (m => m.gameObject.active);
	}

	private static float[] Energies (List<string> lines, string side)
	{
		string prefix = "state HUD/EnergyBar/" + side + "Energy: ";
		// Parses with the invariant culture so that a value such as 0.75 reads the same on any
		// machine.
		return lines.Where (l => l.StartsWith (prefix)).Select (l => float.Parse (l.Substring (prefix.Length), System.Globalization.CultureInfo.InvariantCulture)).ToArray ();
	}

	/// <summary>
	/// Messenger calls OnComboDone on it by name; Combos is static and each test clears it.
	/// </summary>
	private class ComboProbe : MonoBehaviour
	{
		public static List<int> Combos = new List<int> ();

		private void OnComboDone (int hits)
		{
			Combos.Add (hits);
		}
	}

	[Test]
	public void ABattlePrintsEachIndicatorAsItChanges ()
	{
		List<string> lines = StartBattle (12);
		ComboProbe.Combos.Clear ();
		Messenger.Register (new GameObject ("Probe", typeof(ComboProbe)), "OnComboDone");

		// Up to 12 player turns, stopping as soon as any line mentions hitting a force field.
		for (int turn = 0; turn < 12 && !lines.Any (l => l.Contains ("force Field")); turn++) {
			// When the enemy has an indestructible square it is targeted, so the force-field
			// messages get printed; otherwise the shot goes at a ship.
			bool forceField = BoardScript.EnemyBoardScript.GetSquaresNotHit ().Any (s => s.Indestructible);
			lines.AddRange (FireAt (s => forceField ? s.Indestructible : s.Ship != null));
		}

		// Unlocks the Combo achievement directly to check that its bottom message appears.
		SGN.AchievementManager.UpdateAchievement (new SGNAchievement ("Combo", "Combo") { Percent = 100 });
		lines.AddRange (WaitFor (() => Session.Output.Contains (Bottom + "Achievement Combo unlocked!")));

		BoardScript enemy = BoardScript.EnemyBoardScript, player = BoardScript.PlayerBoardScript;
		float[] enemyEnergy = Energies (lines, "Enemy"), playerEnergy = Energies (lines, "Player");
		Assert.AreEqual (1f, enemyEnergy [0]);
		// The last value is the remaining share rounded to two places; for example, 14 of 20 hits
		// left gives 0.7.
		Assert.AreEqual ((float)System.Math.Round ((float)enemy.GetRemainingHitsOfRealShips () / enemy.TotalShipsHits, 2), enemyEnergy.Last ());
		for (int i = 1; i < enemyEnergy.Length; i++) {
			// Each step down is at least one hit's share minus 0.01 of rounding slack, so no
			// intermediate animation values are printed.
			Assert.GreaterOrEqual (enemyEnergy [i - 1] - enemyEnergy [i], 1f / enemy.TotalShipsHits - 0.01f, "one line per hit, not per animation step");
		}
		// The player's bar shows the complementary share, 1 minus the remaining fraction.
		Assert.AreEqual ((float)System.Math.Round (1 - (float)player.GetRemainingHitsOfRealShips () / player.TotalShipsHits, 2), playerEnergy.Last ());

		// A line such as "state HUD/EnemyShipsBar/Ships/X_SANK: disabled" splits on '/' to
		// "X_SANK: disabled", and then on '_' to the model X.
		var marked = lines.Where (l => l.StartsWith ("state HUD/EnemyShipsBar/Ships/") && l.EndsWith ("_SANK: disabled")).Select (l => l.Split ('/') [3].Split ('_') [0]);
		var sunk = enemy.Ships.Where (ShipScript.IsSank).Select (s => s.GetComponent<ShipScript> ().GetModel ().ToString ());
		CollectionAssert.AreEquivalent (sunk, marked);
		CollectionAssert.IsNotEmpty (marked);

		Assert.IsTrue (lines.Printed ("text HUD/PlayerComboIndicator/Message: 3x hits COMBO!"));
		// Combos of both 3 and 4 hits must have been reported.
		CollectionAssert.IsSubsetOf (new[] { 3, 4 }, ComboProbe.Combos);
		Assert.IsTrue (lines.Printed ("text HUD/CurrentTurnIndicator/Message: Battle!"));
		Assert.IsTrue (lines.Printed ("text HUD/CurrentTurnIndicator/Message: It's your turn"));
		Assert.IsTrue (lines.Printed ("text HUD/CurrentTurnIndicator/Message: Enemy's turn"));
		Assert.IsTrue (lines.Printed (Bottom + "Enemy is protecting his side with a force field"));
		Assert.IsTrue (lines.Printed (Bottom + "You hit a force Field!"));
		Assert.IsTrue (lines.Any (l => l.StartsWith (Bottom + "Enemy hit a ")));
	}

	[Test]
	public void TheViewButtonsMoveTheCameraBetweenTheBoardsAndPrintOnlyTheirStates ()
	{
		StartBattle (1);
		Transform camera = Camera.main.transform;
		// A tolerance of one unit, since the camera only needs to face the board.
		Assert.AreEqual (BoardScript.EnemyBoard.transform.position.x, camera.position.x, 1);
		// Outside GameMode.Buddies fast play and the in-game help take themselves away.
		Assert.IsNull (GameObject.Find ("HUD/FastPlayBar"));
		Assert.IsNull (GameObject.Find ("Menu System/CombatPanel/FastPlay"));
		Assert.IsFalse (HelpInGameScript.Instance.gameObject.active);

		// Each view tap prints exactly the two button states, disabling the button of the view now
		// shown.
		CollectionAssert.AreEqual (new[] { "state HUD/EnemyTop/EnemyTopButton: enabled", "state HUD/PlayerTop/PlayerTopButton: disabled" }, Session.Do ("tap HUD/PlayerTop/PlayerTopButton"));
		Assert.AreEqual (BoardScript.PlayerBoard.transform.position.x, camera.position.x, 1);
		CollectionAssert.AreEqual (new[] { "state HUD/EnemyTop/EnemyTopButton: disabled", "state HUD/PlayerTop/PlayerTopButton: enabled" }, Session.Do ("tap HUD/EnemyTop/EnemyTopButton"));
		Assert.AreEqual (BoardScript.EnemyBoard.transform.position.x, camera.position.x, 1);
	}

	[Test]
	public void PausingInTheComputersTurnStopsTimeAndItsMissileUntilResumed ()
	{
		StartBattle (1);
		FireAt (s => s.Ship == null);
		// Waits until the computer's missile is in flight above height 10, so the pause catches it
		// mid-air.
		WaitFor (() => !PlayerScript.Instance.IsMyTurn && Missile () != null && Missile ().transform.position.y > 10);
		MissileScript missile = Missile ();

		Assert.IsTrue (Session.Do ("tap Menu System/CombatPanel/Pause").Printed ("panel PausePanel"));
		Vector3 position = missile.transform.position;
		// While paused, 20 seconds of waiting print nothing and leave both the game time and the
		// missile's position unchanged.
		float time = Time.time;
		CollectionAssert.IsEmpty (Session.Do ("wait 20"));
		Assert.AreEqual (time, Time.time);
		Assert.AreEqual (position, missile.transform.position);

		// After resuming, 12 seconds are enough for the missile to land and the turn to come back.
		List<string> lines = Session.Do ("tap Menu System/PausePanel/Resume", "wait 12");
		Assert.IsTrue (lines.Printed ("text Menu System/CombatPanel/Pause:  [Resumed]"));
		Assert.IsTrue (lines.Printed ("text HUD/CurrentTurnIndicator/Message: It's your turn"));
		Assert.AreNotEqual (position, missile.transform.position);
	}

	[Test]
	public void WhilePausedTouchesFireNothingAndTheOptionsComeBackToThePause ()
	{
		StartBattle (1);
		// The two touches made during the pause must not fire.
		List<string> lines = Session.Do ("tap Menu System/CombatPanel/Pause", "touch EnemyBoard 0 0", "touch EnemyBoard 0 0", "tap Menu System/PausePanel/Options");
		Assert.IsNull (Missile ());
		// The pause panel prints once, as its controller leaves it: the turn and the time of this battle.
		string[] info = lines.Where (l => l.StartsWith ("text Menu System/PausePanel/Info: ")).ToArray ();
		Assert.AreEqual (1, info.Length);
		// Turn 01, with the elapsed time still under ten seconds.
		StringAssert.StartsWith ("text Menu System/PausePanel/Info: . Turn:01 . Time:00:0", info [0]);
		Assert.IsTrue (lines.Printed ("panel OptionsPanel"));

		lines = Session.Do ("tap Menu System/OptionsPanel/BackButton");
		// The first panel shown after Back is the pause panel.
		Assert.AreEqual ("panel PausePanel", lines.First (l => l.StartsWith ("panel ")));
		Assert.IsTrue (lines.Printed ("text Menu System/PausePanel/Resume: Resume"));

		Session.Do ("tap Menu System/PausePanel/Resume", "touch EnemyBoard 0 0", "touch EnemyBoard 0 0");
		// After resuming, the same two touches do fire.
		Assert.IsNotNull (Missile ());
	}

	[Test]
	public void QuittingFromThePauseGoesBackToTheMainMenu ()
	{
		StartBattle (1);
		List<string> lines = Session.Do ("tap Menu System/CombatPanel/Pause", "tap Menu System/PausePanel/Quit", "wait 1");

		Assert.IsTrue (lines.Printed ("panel MainPanel"));
		// Quitting must also clear the pause and restore the normal time scale.
		Assert.AreEqual ("MainMenuScene", Application.loadedLevelName);
		Assert.IsFalse (TimeManager.Paused);
		Assert.AreEqual (1f, Time.timeScale);
	}
}
