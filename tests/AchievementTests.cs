/*
 * Plays single-player battles on the iOS classic BR version through Session commands and checks
 * the Game Center lines the game prints as achievements unlock. Battle starts a game on a seed.
 * EnemySquares reads the enemy layout off the board, and Fire turns the chosen squares into touch
 * commands, waiting for the player's turn before each one. Other tests skip play and send
 * Messenger events such as OnGameOver or OnShipSank straight to the achievement scripts, then
 * search Session.Output. The score menu's Achievements list is read to check the percentage kept
 * for each achievement.
 */
using System.Collections.Generic;
using System.Linq;
using iBattleships.Versioning;
using NUnit.Framework;
using UnityEngine;

[TestFixture]
public class AchievementTests
{
	private const string Unlocked = "Game Center: achievement unlocked: ";

	private static void Battle (int seed)
	{
		Session.Start (GameVersionFactoryType.iOSClassicBR);
		// Seeding after Session.Start and before the menu taps makes a battle repeat for a given
		// seed, as the fixed "15 turns" below expects.
		Random.seed = seed;
		Session.Do ("tap Menu System/MainPanel/Singleplayer", "tap Menu System/SingleplayerPanel/Easy", "wait 2", "tap Menu System/StartCombatPanel/Start", "wait 3");
	}

	// The enemy squares, as "row column", whose square the condition picks.
	private static List<string> EnemySquares (System.Func<SquareScript, bool> pick)
	{
		var squares = new List<string> ();
		// The enemy board is read as 6 rows by 9 columns, row by row. Each square is written as
		// "row column", ready to append to a touch command.
		for (int row = 0; row < 6; row++) {
			for (int column = 0; column < 9; column++) {
				if (pick (BoardScript.EnemyBoardScript.GetSquareAt (row, column))) {
					squares.Add (row + " " + column);
				}
			}
		}
		return squares;
	}

	private static bool UnderRealShip (SquareScript square)
	{
		// Leaves out squares already hit and ships whose IsReal is false, so each shot at a picked
		// square lands a fresh hit on the fleet.
		return square.Ship != null && !square.IsHit && square.Ship.GetComponent<ShipScript> ().IsReal;
	}

	// Fires at each square on the player's turns; returns what was printed.
	private static List<string> Fire (IEnumerable<string> squares)
	{
		var lines = new List<string> ();
		foreach (string square in squares) {
			// Waits until the player can fire before each square. Without this, a touch made
			// during the computer's turn would be lost.
			AwaitTurn (lines);
			// The first touch aims and the second fires, as in BattleTests. Waiting a second lets
			// the shot resolve before the next turn check.
			lines.AddRange (Session.Do ("touch EnemyBoard " + square, "touch EnemyBoard " + square, "wait 1"));
		}
		// The final ten seconds give the game-over panel and any unlock lines time to print after
		// the last shot.
		lines.AddRange (Session.Do ("wait 10"));
		return lines;
	}

	private static void AwaitTurn (List<string> lines)
	{
		// Polls at most 60 one-second waits. It stops early once the player can fire, or once the
		// game-over panel has printed, so that a battle ending mid-list does not block for a
		// minute on every remaining square.
		for (int i = 0; i < 60 && !PlayerScript.Instance.CanFire && !lines.Contains ("panel GameOverPanel"); i++) {
			lines.AddRange (Session.Do ("wait 1"));
		}
	}

	private static List<string> AchievementsList ()
	{
		return Session.Do ("tap Menu System/MainPanel/Score", "tap Menu System/ScorePanel/Achievements");
	}

	[Test]
	public void AVictoryWithEveryShotOnAShipUnlocksItsAchievementsOnceAndTheScoreMenuListsThem ()
	{
		Battle (3);
		// Every shot hits a real ship. Per BattleTests the fleet covers 15 squares, so the win
		// comes in 15 turns.
		var battle = Fire (EnemySquares (UnderRealShip));

		Assert.IsTrue (battle.Printed ("text Menu System/GameOverPanel/SubTitle: You won in 15 turns!"));
		foreach (string id in new[] { "736122_BR", "736182_BR", "3xCombo_BR" }) {
			// Exactly one line per id: each of these achievements must print once, even though its
			// condition holds again after unlocking.
			Assert.AreEqual (1, battle.Count (l => l == Unlocked + id), id);
		}
		Assert.IsFalse (battle.Printed (Unlocked + "736242_BR"));

		Session.Do ("tap Menu System/GameOverPanel/BackToMainMenu", "wait 5");
		var list = AchievementsList ();
		Assert.IsTrue (list.Printed ("Game Center: achievement 736122_BR: 100%"));
		Assert.IsTrue (list.Printed ("Game Center: achievement 736182_BR: 100%"));
		Assert.IsTrue (list.Printed ("Game Center: achievement 3xCombo_BR: 100%"));
		Assert.IsFalse (list.Any (l => l.Contains ("736242_BR")));

		// The second start, with true, is expected to find Perfect already unlocked and remove its
		// script while other locked scripts stay.
		Session.Start (GameVersionFactoryType.iOSClassicBR, true);
		Assert.IsTrue (Session.Output.Printed ("The achievement 'PerfectAchievementScript' is already unlocked. The script will be destroyed."));
		Assert.IsNull (Object.FindObjectOfType (typeof(PerfectAchievementScript)));
		Assert.IsNotNull (Object.FindObjectOfType (typeof(BeginnersLuckAchievementScript)));
		Assert.IsTrue (AchievementsList ().Printed ("Game Center: achievement 736122_BR: 100%"));
		// The restart prints no unlock line, so nothing earned in the first battle unlocks a
		// second time.
		Assert.IsFalse (Session.Output.Any (l => l.StartsWith (Unlocked)));
	}

	[Test]
	public void AnAchievementUnlocksOnlyOnceAndItsScriptGoes ()
	{
		Session.Start (GameVersionFactoryType.iOSHD);
		var ghostbuster = (AchievementBaseScript)Object.FindObjectOfType (typeof(GhostbusterAchievementScript));
		Assert.IsTrue (ghostbuster.Locked);

		ghostbuster.Unlock ();
		// The second Unlock checks that a repeat call neither prints again nor raises the count.
		ghostbuster.Unlock ();
		Session.Do ("wait 1");

		Assert.AreEqual (1, Session.Output.Count (l => l == Unlocked + "Ghostbuster"));
		Assert.AreEqual (1, AchievementBaseScript.AchievementsUnlockedCount);
		// Compares with ==, not IsNull: Unity's overloaded equality reports a destroyed script as
		// null. That is how the test sees the script gone after the wait.
		Assert.IsTrue (ghostbuster == null);
		Assert.IsNotNull (Object.FindObjectOfType (typeof(PerfectAchievementScript)));
	}

	// Perfect 736122, Time attack 736222, Beginner's luck 736242, Old school 736112, Easy gets easier 736182.
	[TestCase (SinglePlayerAILevel.Hard, true, false, new[] { "736242_BR", "736112_BR", "736222_BR", "736122_BR" })]
	[TestCase (SinglePlayerAILevel.Easy, true, true, new[] { "736182_BR", "736222_BR" })]
	[TestCase (SinglePlayerAILevel.Hard, false, false, new string[0])]
	public void AGameOverUnlocksWhatItsLevelOutcomeAndShotsEarn (SinglePlayerAILevel level, bool won, bool inTheWater, string[] ids)
	{
		Battle (5);
		if (inTheWater) {
			// One miss into water that holds no bonus, so that "Easy gets easier" sees a shot in
			// the water. The Easy case expects it and the others leave it out.
			Fire (EnemySquares (s => s.Ship == null && s.GetComponent<BonusCatcherScript> () == null).Take (1));
		}
		// The level is set after the battle started on Easy, so the game-over handlers read this
		// value rather than the menu choice.
		LevelLoaderScript.Instance.SinglePlayerAILevel = level;
		Messenger.Send ("OnGameOver", won);

		// Order is ignored, but the unlock lines must be exactly these ids, with none missing or
		// extra.
		CollectionAssert.AreEquivalent (ids.Select (id => Unlocked + id), Session.Output.Where (l => l.StartsWith (Unlocked)));
	}

	[Test]
	public void TwoShipsInARowMustSinkInOneTurnOfThePlayer ()
	{
		Battle (3);
		// Sinks the submarine with real shots so the game state around the sink is genuine. The
		// sink messages below are then sent by hand.
		Fire (EnemySquares (s => UnderRealShip (s) && s.Ship.GetComponent<ShipScript> ().GetModel () == ShipModel.Submarine));
		AwaitTurn (new List<string> ());
		GameObject submarine = BoardScript.EnemyBoardScript.Ships.First (s => s.GetComponent<ShipScript> ().GetModel () == ShipModel.Submarine);
		Assert.IsTrue (PlayerScript.Instance.IsMyTurn);

		Messenger.Send ("OnShipSank", submarine);
		// A turn change between two sinks breaks the row, so the sink just after it starts a new
		// count rather than completing one.
		Messenger.Send ("OnTurnChanging");
		Messenger.Send ("OnShipSank", submarine);
		Assert.IsFalse (Session.Output.Printed (Unlocked + "2xInARow_BR"));

		Messenger.Send ("OnShipSank", submarine);
		// Two sinks inside one player turn unlock it, even with the same ship sent twice.
		Assert.IsTrue (Session.Output.Printed (Unlocked + "2xInARow_BR"));
	}

	[Test]
	public void AnyLevelLoadedInAMultiplayerGameIsIAmIn ()
	{
		Session.Start (GameVersionFactoryType.iOSClassicBR);
		// A scene load outside multiplayer must not unlock 736172; the same load after GameMode is
		// set to Multiplayer must.
		EngineHost.LoadScene ("MainMenuScene");
		Assert.IsFalse (Session.Output.Printed (Unlocked + "736172_BR"));

		LevelLoaderScript.Instance.GameMode = GameMode.Multiplayer;
		EngineHost.LoadScene ("MainMenuScene");
		Assert.IsTrue (Session.Output.Printed (Unlocked + "736172_BR"));
	}

	[Test]
	public void EachBonusThePlayerCatchesIsTwoPercentOfTreasureHunter ()
	{
		Battle (3);
		// The first shot goes to plain water: a hit left from another battle can't keep the bonus.
		var water = EnemySquares (s => s.Ship == null && s.GetComponent<BonusCatcherScript> () == null).Take (1);
		var caught = Fire (water.Concat (EnemySquares (s => s.GetComponent<BonusCatcherScript> () != null).Take (1)));

		Assert.IsTrue (caught.Any (l => l.StartsWith ("text HUD/PlayerBonusBar/BonusBarContainer/BonusCaughtMessage: ")));
		Session.Do ("tap Menu System/CombatPanel/Pause", "tap Menu System/PausePanel/Quit", "wait 5");
		// Quitting through the pause menu leaves the caught bonus counted: one bonus shows as 2%
		// of this achievement.
		Assert.IsTrue (AchievementsList ().Printed ("Game Center: achievement 736132_BR: 2%"));
	}
}
