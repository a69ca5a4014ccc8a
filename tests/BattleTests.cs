/*
 * Plays single-player battles on the Android version through Session commands, from fleet
 * deployment to game over. Each test seeds UnityEngine.Random before the menus are tapped, so the
 * fleets are laid out the same way on every run. The tests then read the boards' SquareScript
 * grids to choose targets. Fire and WaitFor turn the game's own state (CanFire, IsHit, IsGameOver)
 * into waits of half-second steps, and they collect the printed lines for the asserts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iBattleships.Versioning;
using NUnit.Framework;
using UnityEngine;

// A single-player battle from deployment to game over, played through the start.
[TestFixture]
public class BattleTests
{
	private const string Deploy = "Menu System/StartCombatPanel/";
	private static BoardScript Mine { get { return BoardScript.PlayerBoardScript; } }
	private static BoardScript Enemy { get { return BoardScript.EnemyBoardScript; } }
	private static PlayerScript Player { get { return PlayerScript.Instance; } }

	private static void Battle (SinglePlayerAILevel level, int seed, bool start = true)
	{
		Session.Start (GameVersionFactoryType.Android);
		// Every victory count starts at 1, so the counts are known. The victory test sets Easy
		// back to 0 and expects exactly 1 after its win.
		StatsManagerScript.EasyModeVictoriesCount = StatsManagerScript.MediumModeVictoriesCount = StatsManagerScript.HardModeVictoriesCount = 1;
		UnityEngine.Random.seed = seed;
		Session.Do ("tap Menu System/MainPanel/Singleplayer", "tap Menu System/SingleplayerPanel/" + level, "wait 2");

		if (start) {
			// With start false, the battle stays in deployment, where the player's fleet can still
			// be moved, rotated or redeployed.
			Session.Do ("tap " + Deploy + "Start", "wait 3");
		}
	}

	private static IEnumerable<SquareScript> Squares (BoardScript board)
	{
		return board.Squares.Cast<SquareScript> ();
	}

	private static string Touch (string board, SquareScript square)
	{
		// The vertical index is the row and the horizontal index the column, the order a touch
		// command expects.
		return "touch " + board + " " + square.BoardVerticalIndex + " " + square.BoardHorizontalIndex;
	}

	private static List<string> WaitFor (Func<bool> until, float seconds = 40)
	{
		var lines = new List<string> ();
		// Polls in 0.5 s steps, up to 80 polls at the default 40 s. The assert after the loop
		// fails the test with the time waited, rather than letting it continue in the wrong state.
		for (float t = 0; t < seconds && !until (); t += 0.5f) {
			lines.AddRange (Session.Do ("wait 0.5"));
		}
		Assert.IsTrue (until (), "waited " + seconds + " s");
		return lines;
	}

	// Aims and fires at the square in the player's turn; returns what was printed until the turn came back.
	private static List<string> Fire (SquareScript square)
	{
		var lines = WaitFor (() => Player.CanFire || Player.IsGameOver);
		lines.AddRange (Session.Do (Touch ("EnemyBoard", square), Touch ("EnemyBoard", square)));
		lines.AddRange (WaitFor (() => square.IsHit));
		// The turn coming back, or the game ending, marks the shot fully played: the computer's
		// reply is included in the returned lines.
		lines.AddRange (WaitFor (() => Player.CanFire || Player.IsGameOver));
		return lines;
	}

	private static string Layout (BoardScript board)
	{
		// One character per square: "." for water, otherwise the model's first letter. Submarine,
		// Destroyer, Cruiser and Battleship give distinct letters, so two equal strings mean equal
		// layouts.
		return string.Concat (Squares (board).Select (s => s.Ship == null ? "." : ShipScript.GetModel (s.Ship).ToString ().Substring (0, 1)));
	}

	[Test]
	public void BothFleetsAreDeployedWithoutOverlapTheEnemysHiddenAndRedeployPlacesMineAnew ()
	{
		Battle (SinglePlayerAILevel.Easy, 3, false);

		foreach (BoardScript board in new[] { Mine, Enemy }) {
			CollectionAssert.AreEqual (new[] { ShipModel.Submarine, ShipModel.Destroyer, ShipModel.Destroyer, ShipModel.Cruiser, ShipModel.Cruiser, ShipModel.Battleship },
				board.Ships.Select (ShipScript.GetModel).OrderBy (m => m));
			foreach (GameObject ship in board.Ships) {
				// Each ship must cover exactly as many squares as its TotalHits. A ship sharing a
				// square with another would leave its count short.
				Assert.AreEqual (ship.GetComponent<ShipScript> ().TotalHits, Squares (board).Count (s => s.Ship == ship), ship.name + " alone on its squares");
			}
		}

		// The enemy fleet is hidden by having every renderer off, while each of the player's ships
		// shows at least one.
		Assert.IsTrue (Enemy.Ships.All (ship => ship.GetComponentsInChildren<Renderer> ().All (r => !r.enabled)));
		Assert.IsTrue (Mine.Ships.All (ship => ship.GetComponentsInChildren<Renderer> ().Any (r => r.enabled)));

		string before = Layout (Mine), enemy = Layout (Enemy);
		Session.Do ("tap " + Deploy + "Redeploy");

		Assert.AreNotEqual (before, Layout (Mine));
		// Redeploy must change the player's layout yet still cover 15 squares, and it must leave
		// the enemy layout alone.
		Assert.AreEqual (15, Layout (Mine).Count (c => c != '.'));
		Assert.AreEqual (enemy, Layout (Enemy));
	}

	[Test]
	public void ManualDeployMovesATouchedShipToATouchedSquareAndRotatesOneWhereItFits ()
	{
		Battle (SinglePlayerAILevel.Easy, 3, false);
		GameObject submarine = Mine.Ships.First (s => ShipScript.GetModel (s) == ShipModel.Submarine);
		SquareScript from = Squares (Mine).First (s => s.Ship == submarine), to = Squares (Mine).First (s => s.Ship == null);

		// The first touch picks the submarine and the second moves it to the first empty square.
		Session.Do (Touch ("PlayerBoard", from), Touch ("PlayerBoard", to));

		Assert.AreEqual (submarine, to.Ship);
		Assert.IsNull (from.Ship);

		foreach (GameObject ship in Mine.Ships.Where (s => ShipScript.GetModel (s) != ShipModel.Submarine)) {
			string before = Layout (Mine);
			Session.Do (Touch ("PlayerBoard", Squares (Mine).First (s => s.Ship == ship)), "wait 0.5");

			// Rotate is enabled only for a touched ship that fits once turned, so the loop tries
			// ships until one can rotate and checks the rotation on that ship.
			if (GameObject.Find (Deploy + "Rotate").GetComponent<UIButton> ().controlIsEnabled) {
				Session.Do ("tap " + Deploy + "Rotate");
				Assert.AreNotEqual (before, Layout (Mine));
				Assert.AreEqual (ship.GetComponent<ShipScript> ().TotalHits, Squares (Mine).Count (s => s.Ship == ship));
				return;
			}
		}

		Assert.Fail ("no ship could rotate");
	}

	[Test]
	public void APlayersShotSinksAShipAtItsLastSquareShowsItAndPassesTheTurn ()
	{
		Battle (SinglePlayerAILevel.Easy, 3);
		GameObject submarine = Enemy.Ships.First (s => ShipScript.GetModel (s) == ShipModel.Submarine);
		SquareScript square = Squares (Enemy).First (s => s.Ship == submarine);

		var lines = Fire (square);

		// One shot sinks the submarine, so it stands on a single square. This is also why 15 hits
		// drop to 14 below.
		Assert.AreEqual (0, submarine.GetComponent<ShipScript> ().RemainingHits);
		Assert.IsTrue (submarine.GetComponentsInChildren<Renderer> ().Any (r => r.enabled), "a sunk ship is shown");
		Assert.IsTrue (lines.Printed ("state HUD/EnemyShipsBar/Ships/Submarine_0_SANK: disabled"));
		Assert.IsTrue (lines.Printed ("text HUD/CurrentTurnIndicator/Message: " + Globalization.Texts.EnemyTurn));
		Assert.AreEqual (14, Enemy.GetRemainingHitsOfRealShips ());
	}

	[TestCase (SinglePlayerAILevel.Easy)]
	[TestCase (SinglePlayerAILevel.Medium)]
	[TestCase (SinglePlayerAILevel.Hard)]
	[TestCase (SinglePlayerAILevel.Extreme)]
	public void EachLevelsComputerFiresOnePlayersSquareInItsTurn (SinglePlayerAILevel level)
	{
		Battle (level, 5);
		int hit = Squares (Mine).Count (s => s.IsHit);

		Fire (Squares (Enemy).First (s => s.Ship == null));

		Assert.AreEqual (hit + 1, Squares (Mine).Count (s => s.IsHit));
		// Reads the computer's private m_AI field by reflection. From the fourth character on, its
		// type name must be the level followed by "AI".
		Assert.AreEqual (level.ToString () + "AI", NPCScript.Instance.GetType ().GetField ("m_AI", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue (NPCScript.Instance).GetType ().Name.Substring (3));
	}

	[Test]
	public void TouchesOffTheBoardOnASquareHitOrInTheComputersTurnChangeNothing ()
	{
		Battle (SinglePlayerAILevel.Easy, 3);
		SquareScript water = Squares (Enemy).First (s => s.Ship == null);
		Fire (water);

		// A press and release at pixel (2, 2), off the board, must not aim or fire.
		Input.HostSetMouse (new Vector3 (2, 2, 0), true);
		Session.Do ("wait 0.2");
		Input.HostSetMouse (new Vector3 (2, 2, 0), false);
		// Touching a square already hit must leave the turn with the player and nothing
		// highlighted.
		Session.Do (Touch ("EnemyBoard", water), Touch ("EnemyBoard", water), "wait 2");

		Assert.IsTrue (Player.CanFire, "still the player's turn");
		Assert.IsNull (BoardScript.HighlightSquare);

		SquareScript next = Squares (Enemy).First (s => !s.IsHit);
		Session.Do (Touch ("EnemyBoard", next), Touch ("EnemyBoard", next));
		WaitFor (() => !Player.IsMyTurn);
		SquareScript other = Squares (Enemy).First (s => !s.IsHit);
		// This touch comes during the computer's turn, so the square must still be unhit once the
		// player's turn returns.
		Session.Do (Touch ("EnemyBoard", other), Touch ("EnemyBoard", other));
		WaitFor (() => Player.IsMyTurn);

		Assert.IsFalse (other.IsHit);
	}

	[Test]
	public void SinkingTheWholeFleetEndsTheBattleCountsTheVictoryRaisesTheRatingAndOffersTheNextLevel ()
	{
		Battle (SinglePlayerAILevel.Easy, 7);
		StatsManagerScript.EasyModeVictoriesCount = 0;
		int battles = StatsManagerScript.BattlesPlayedCount, rating = PlayerInfo.Rating;
		var lines = new List<string> ();

		// ToList fixes the target list before firing starts, so the list does not change while
		// squares are being hit.
		foreach (SquareScript square in Squares (Enemy).Where (s => s.Ship != null).ToList ()) {
			lines.AddRange (Fire (square));
		}

		Assert.IsTrue (Player.IsGameOver);
		Assert.IsTrue (lines.Printed ("panel GameOverPanel"));
		Assert.IsTrue (lines.Any (l => l.StartsWith ("text Menu System/GameOverPanel/SubTitle: You won in ")));
		Assert.IsTrue (lines.Printed ("text Menu System/GameOverPanel/Try: " + Globalization.Texts.TryNextLevel));
		Assert.AreEqual (1, StatsManagerScript.EasyModeVictoriesCount);
		Assert.AreEqual (battles + 1, StatsManagerScript.BattlesPlayedCount);
		Assert.Greater (PlayerInfo.Rating, rating);

		Session.Do ("tap Menu System/GameOverPanel/Try", "wait 3");
		// Try on the game-over panel offers the next level after Easy, which is Medium, and loads
		// the board scene for it.
		Assert.AreEqual (SinglePlayerAILevel.Medium, LevelLoaderScript.Instance.SinglePlayerAILevel);
		Assert.AreEqual ("BoardScene", Application.loadedLevelName);
	}
}
