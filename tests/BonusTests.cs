/*
 * Drives whole Easy single-player battles through scripted Session commands and checks each bonus
 * kind: its effect on the boards, the texts it prints, and that the computer then uses the same
 * kind on its own turn. BothCatch prepares almost every test so that the player and then the
 * computer each hold one bonus of the kind. The tests then call Use, Fire and ComputerUses in turn
 * order. Until steps the game half a second at a time and gathers the printed lines that Printed
 * and Said search. Sets from Hit taken before an action are subtracted afterwards to isolate the
 * squares that one bonus struck.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iBattleships.Versioning;
using NUnit.Framework;
using UnityEngine;

// Each kind caught by both sides, used by the player with taps and touches, then by the computer, against Easy.
[TestFixture]
public class BonusTests
{
	/// <summary>
	/// Bar is the path prefix of the player's bonus bar buttons and messages, and Bottom is the
	/// prefix of a bottom-bar text line; both are matched against Session output.
	/// </summary>
	const string Bar = "HUD/PlayerBonusBar/BonusBarContainer/", Bottom = "text HUD/BottomMessageBar/Message: ";
	/// <summary>
	/// These accessors read the singletons on every call, so they always point at the battle the
	/// latest StartBattle created.
	/// </summary>
	static ITextGlobalization Texts { get { return Globalization.Texts; } }
	static BoardScript Enemy { get { return BoardScript.EnemyBoardScript; } }
	static BoardScript Mine { get { return BoardScript.PlayerBoardScript; } }
	static PlayerScript Player { get { return PlayerScript.Instance; } }

	/// <summary>
	/// The weights shape near: (1,1) gives the target plus its four neighbours, (2,0) forces row
	/// offset 0 with any column, so the whole row, and (0,2) gives the whole column.
	/// </summary>
	[TestCase (typeof(CrossFireBonus), 1, 1)]
	[TestCase (typeof(HorizontalBomberBonus), 2, 0)]
	[TestCase (typeof(VerticalBomberBonus), 0, 2)]
	public void BombersFireOnTheirPatternAndTheTurnPassesOnce (Type kind, int rowWeight, int columnWeight)
	{
		// Worked case with weights (2,0) and a at row 2: s at row 2, column 9 gives 0 <= 1 and is
		// near; s at row 3 gives 2 > 1 and is not.
		Func<SquareScript, SquareScript, bool> near = (a, s) => rowWeight * Math.Abs (a.BoardVerticalIndex - s.BoardVerticalIndex)
			+ columnWeight * Math.Abs (a.BoardHorizontalIndex - s.BoardHorizontalIndex) <= 1;
		BothCatch (kind);
		SquareScript aim = Enemy.GetSquareAt (2, 4);
		// Taken before firing, because the square where BothCatch caught the bonus is already hit
		// and must not count as a bomber hit.
		var before = Hit (Enemy);
		// Compared after the player's turn to show that the bomber touched only the enemy board.
		int fleet = Mine.GetRemainingHitsOfRealShips ();

		// The instruction must be printed by the tap itself, before any square is aimed at.
		Assert.IsTrue (Use (kind).Printed (Instruction (Texts.ChooseYourFirePosition)));
		var lines = Fire (aim);
		lines.AddRange (Until (() => !Player.IsMyTurn));
		Assert.AreEqual (fleet, Mine.GetRemainingHitsOfRealShips (), "own fleet untouched");
		var mineBefore = Hit (Mine);
		lines.AddRange (ComputerUses ());

		// The new enemy hits must be exactly the pattern around aim, minus squares that were
		// already hit.
		CollectionAssert.AreEquivalent (Squares (Enemy).Where (s => near (aim, s)).Except (before), Hit (Enemy).Except (before));
		var theirs = Hit (Mine).Except (mineBefore).ToList ();
		// The computer's aim is unknown, so the test only requires that some newly hit square c
		// has a pattern, minus earlier hits, equal to the whole set of new hits.
		Assert.IsTrue (theirs.Any (c => theirs.ToHashSet ().SetEquals (Squares (Mine).Where (s => near (c, s)).Except (mineBefore))));
		// Exactly one turn message each way across both turns, so a bomber's several missiles pass
		// the turn only once.
		Assert.AreEqual (1, lines.Count (l => l.EndsWith ("CurrentTurnIndicator/Message: " + Texts.EnemyTurn)));
		Assert.AreEqual (1, lines.Count (l => l.EndsWith ("CurrentTurnIndicator/Message: " + Texts.YourTurn)));
		// A further ordinary shot must land, showing the player can fire normally again.
		SquareScript next = Water (Enemy);
		Fire (next);
		Until (() => next.IsHit);
	}

	/// <summary>
	/// squares is how many squares one use hits on each board: two for MultiFire and one for
	/// Teleguided.
	/// </summary>
	[TestCase (typeof(MultiFireBonus), 2)]
	[TestCase (typeof(TeleguidedBonus), 1)]
	public void MultiFireAndTeleguidedFireAtOnce (Type kind, int squares)
	{
		BothCatch (kind);
		var before = Hit (Enemy);
		// Unlike the bombers, the tap alone fires; no touch is sent.
		Use (kind);
		Until (() => !Player.IsMyTurn);
		var mineBefore = Hit (Mine);
		var lines = ComputerUses ();

		// The same count must hold for the player's hits on the enemy and the computer's hits on
		// the player's board.
		foreach (var hits in new[] { Hit (Enemy).Except (before), Hit (Mine).Except (mineBefore) }) {
			Assert.AreEqual (squares, hits.Count ());
			// For Teleguided the single new hit must be a ship square; MultiFire is exempt.
			Assert.IsTrue (kind == typeof(MultiFireBonus) || hits.Single ().Ship != null, "teleguided to a ship");
		}

		Assert.IsTrue (Said (lines, kind == typeof(MultiFireBonus) ? Texts.EnemyUsedMultifireBonus : Texts.EnemyUsedTeleguidedBonus));
	}

	/// <summary>
	/// remaining is the expected RemainingHits of a four-hit ship after one shot: DoubleDamage
	/// leaves 4 - 2 = 2, and FullDamage leaves 0.
	/// </summary>
	[TestCase (typeof(DoubleDamageBonus), 2)]
	[TestCase (typeof(FullDamageBonus), 0)]
	public void DamageBonusesHitMoreOfTheShipHitInTheTurn (Type kind, int remaining)
	{
		BothCatch (kind);
		// A ship with exactly four hits is chosen so that the numbers above hold.
		ShipScript ship = Enemy.Ships.Select (s => s.GetComponent<ShipScript> ()).First (s => s.TotalHits == 4);

		Assert.IsTrue (Use (kind).Printed (Instruction (Texts.ChooseYourFirePosition)));
		Fire (Enemy.GetShipSquares (ship.gameObject) [0]);
		var lines = ComputerUses ();

		Assert.AreEqual (remaining, ship.RemainingHits);
		// The double-damage text must appear when the computer uses DoubleDamage and must not
		// appear for FullDamage.
		Assert.AreEqual (kind == typeof(DoubleDamageBonus), Said (lines, Texts.EnemyUsedDoubleDamageBonus));
	}

	[Test]
	public void RadarHighlightsAndCountsTheShipsAroundATouchedSquare ()
	{
		BothCatch (typeof(RadarBonus));
		SquareScript center = Enemy.GetSquareAt (2, 4);
		// The 3x3 block centred on row 2, column 4: nine squares.
		var around = Squares (Enemy).Where (s => Math.Abs (s.BoardVerticalIndex - 2) <= 1 && Math.Abs (s.BoardHorizontalIndex - 4) <= 1).ToList ();
		// Counts distinct ships rather than squares, so a ship crossing three squares of the block
		// counts once.
		int ships = around.Select (s => s.Ship).Where (s => s != null).Distinct ().Count ();

		Assert.IsTrue (Use (typeof(RadarBonus)).Printed (Instruction (Texts.TouchToCountAroundShips)));
		var lines = Session.Do (Touch (center));

		// FormatSingularOrPlural picks the singular or the plural text from the count.
		Assert.IsTrue (lines.Printed ("text " + Bar + "InfoMessage: " + StringHelper.FormatSingularOrPlural (ships, Texts.CountShip, Texts.CountShips, ships)));
		// Exactly the block, and nothing else on the board, carries the radar highlight material.
		CollectionAssert.AreEquivalent (around, Squares (Enemy).Where (s => s.renderer.sharedMaterial.name == "RadarHighlightSquareMaterial"));
		// A radar touch scans the square but does not fire at it.
		Assert.IsFalse (center.IsHit);
		// Using the radar does not end the turn, so a normal shot follows in the same turn.
		SquareScript aim = Water (Enemy);
		Fire (aim);
		Assert.IsTrue (Said (ComputerUses (), Texts.EnemyUsedRadarBonus));
		Assert.IsTrue (aim.IsHit);
	}

	[Test]
	public void ForceFieldProtectsATouchedSquareFromTheNextMissile ()
	{
		BothCatch (typeof(ForceFieldBonus));
		// An unhit own ship square is chosen so that protecting it has an effect.
		SquareScript mine = Squares (Mine).First (s => s.Ship != null && !s.IsHit);

		Assert.IsTrue (Use (typeof(ForceFieldBonus)).Printed (Instruction (Texts.TouchToProtectSquareWithForceField)));
		Assert.IsTrue (Session.Do (Touch (mine)).Printed ("text " + Bar + "InfoMessage: " + Texts.ForceFieldActivated));
		Assert.IsTrue (mine.Indestructible);
		// Exactly one ForceField-tagged object may exist; its x and z must match the square, and
		// the height is not compared.
		Vector3 field = GameObject.FindGameObjectsWithTag ("ForceField").Single ().transform.position;
		Assert.AreEqual (new Vector2 (mine.transform.position.x, mine.transform.position.z), new Vector2 (field.x, field.z));
		Until (() => Player.CanFire);
		Fire (Water (Enemy));
		Assert.IsTrue (Said (ComputerUses (), Texts.EnemyUsedForceFieldBonus));

		// The computer's field is found as the only indestructible enemy square.
		SquareScript theirs = Squares (Enemy).Single (s => s.Indestructible);
		Fire (theirs);
		// Firing at the field prints its message and ends the turn, and the square is neither hit
		// nor still protected afterwards.
		Assert.IsTrue (Until (() => !Player.IsMyTurn).Printed (Bottom + Texts.YouHitForceField));
		Assert.IsFalse (theirs.IsHit || theirs.Indestructible);
	}

	[Test]
	public void GhostShipIsADecoyOnFreeSquaresNotCountedForTheEnd ()
	{
		BothCatch (typeof(GhostShipBonus));
		// Collected before the ghost is placed, so the ghost's squares can be checked against
		// them.
		var free = Squares (Mine).Where (s => s.Ship == null).ToList ();
		// Index 0 holds the player's total and index 1 the enemy's.
		int[] real = { Mine.GetRemainingHitsOfRealShips (), Enemy.GetRemainingHitsOfRealShips () };

		Use (typeof(GhostShipBonus));
		Assert.IsTrue (Until (() => Player.CanFire).Printed (Instruction (Texts.ChooseYourFirePosition)));
		GameObject ghost = Mine.Ships.Single (s => !s.GetComponent<ShipScript> ().IsReal);
		// The ghost covers two of the squares that were free before.
		Assert.AreEqual (2, Mine.GetShipSquares (ghost).Count (free.Contains));
		// The real hit total stays the same, so the ghost does not count toward the end of the
		// battle.
		Assert.AreEqual (real [0], Mine.GetRemainingHitsOfRealShips ());
		Fire (Water (Enemy));
		Assert.IsTrue (Said (ComputerUses (), Texts.EnemyUsedGhostShipBonus));

		Assert.AreEqual (1, Enemy.Ships.Count (s => !s.GetComponent<ShipScript> ().IsReal));
		Assert.AreEqual (real [1], Enemy.GetRemainingHitsOfRealShips ());
	}

	[Test]
	public void EachBoardHoldsBonusesWithinTheLimitsOfTheirKind ()
	{
		Type[] all = BonusFacade.GetBonusTypes ();
		// A fixed seed makes the 500 draws below repeatable.
		UnityEngine.Random.seed = 1;

		Assert.AreEqual (10, all.Length);
		// 500 draws of the unrestricted picker must reach all ten kinds and no others.
		CollectionAssert.AreEquivalent (all, Enumerable.Range (0, 500).Select (i => BonusFacade.GetRandomBonusType ()).Distinct ());
		// The not-limited picker yields only these four kinds.
		CollectionAssert.AreEquivalent (new[] { typeof(DoubleDamageBonus), typeof(MultiFireBonus), typeof(RadarBonus), typeof(TeleguidedBonus) },
			Enumerable.Range (0, 500).Select (i => BonusFacade.GetRandomNotLimitedBonusType ()).Distinct ());
		// GhostShip is allowed at most two instances per battle.
		Assert.AreEqual (2, BonusFacade.GetCombatMaxInstances (typeof(GhostShipBonus)));

		StartBattle ();
		foreach (BoardScript board in new[] { Mine, Enemy }) {
			var kinds = Squares (board).Select (s => s.GetComponent<BonusCatcherScript> ()).Where (c => c != null).Select (c => c.BonusType).ToList ();
			// Each board places 18 catchers, and every kind must stay within its own maximum.
			Assert.AreEqual (18, kinds.Count);
			foreach (Type kind in all) {
				Assert.LessOrEqual (kinds.Count (k => k == kind.FullName), BonusFacade.GetCombatMaxInstances (kind), kind.Name);
			}
		}
	}

	#region Helpers

	/// <summary>
	/// Seeds Random after Session.Start so that the board layout and the computer's moves repeat,
	/// then taps through the menus into an Easy battle.
	/// </summary>
	static void StartBattle ()
	{
		Session.Start (GameVersionFactoryType.Android);
		UnityEngine.Random.seed = 3;
		Session.Do ("tap Menu System/MainPanel/Singleplayer", "tap Menu System/SingleplayerPanel/Easy", "wait 2", "tap Menu System/StartCombatPanel/Start", "wait 3");
	}

	// A battle where the player, then the computer, catch a bonus of that kind (on a water square, in a turn with no ship hit), and
	// where a tap on it does nothing while it can't be used (already fired, not the player's turn); back to the player's turn.
	static void BothCatch (Type kind)
	{
		StartBattle ();
		// Removes the randomly placed bonuses so that only the planted ones can be caught.
		Enemy.RemoveAllBonus ();
		Mine.RemoveAllBonus ();
		SquareScript square = Water (Enemy);
		Enemy.AddBonus (square, kind.FullName);

		// Every free own square gets the kind, so any computer shot into water catches it.
		foreach (SquareScript s in Squares (Mine).Where (s => s.Ship == null)) {
			Mine.AddBonus (s, kind.FullName);
		}

		// Firing at the planted square makes the player catch it.
		var lines = Fire (square);
		lines.AddRange (Until (() => BonusBarController.PlayerBonusBarController.CurrentBonus != null));
		lines.AddRange (Use (kind));
		lines.AddRange (Until (() => !Player.IsMyTurn));
		lines.AddRange (Use (kind));

		// Each pass waits for the player's turn; the loop stops once the enemy bar holds a bonus,
		// and otherwise the player fires into water again, for at most six extra turns.
		for (int turn = 0; Until (() => Player.CanFire) != null && BonusBarController.EnemyBonusBarController.CurrentBonus == null; turn++) {
			Assert.Less (turn, 6, "the computer catches it");
			Fire (Water (Enemy));
		}

		// Cleared again so that shots later in the test catch nothing more.
		Enemy.RemoveAllBonus ();
		Mine.RemoveAllBonus ();
		// The kind's display name comes by reflection from the ITextGlobalization property named
		// like the class, for example RadarBonus.
		string caught = "BonusBarContainer/BonusCaughtMessage: " + typeof(ITextGlobalization).GetProperty (kind.Name).GetValue (Texts, null) + "!";
		Assert.IsTrue (lines.Printed ("text HUD/PlayerBonusBar/" + caught));
		// Searched in Session.Output, because the lines printed inside the loop were not
		// collected.
		Assert.IsTrue (Session.Output.Printed ("text HUD/EnemyBonusBar/" + caught));
		// No instruction was printed, so neither early tap started using the bonus.
		Assert.IsFalse (lines.Any (l => l.StartsWith (Instruction (""))));
		Assert.IsInstanceOf (kind, BonusBarController.PlayerBonusBarController.CurrentBonus);
	}

	// The computer's turn, in which it uses its bonus; back to the player's turn.
	static List<string> ComputerUses ()
	{
		// Waits for the turn to pass to the computer, then for the player to be able to fire
		// again.
		var lines = Until (() => !Player.IsMyTurn);
		lines.AddRange (Until (() => Player.CanFire));
		// The computer must have spent its bonus during that turn.
		Assert.IsNull (BonusBarController.EnemyBonusBarController.CurrentBonus, "the computer used it");
		return lines;
	}

	static List<string> Until (Func<bool> done)
	{
		var lines = new List<string> ();

		// At most 120 waits of half a second each, so 60 seconds of game time.
		for (int i = 0; i < 120 && !done (); i++) {
			lines.AddRange (Session.Do ("wait 0.5"));
		}

		// Fails the test if the condition still does not hold.
		Assert.IsTrue (done (), "waited a minute");
		return lines;
	}

	static IEnumerable<SquareScript> Squares (BoardScript board) { return board.Squares.Cast<SquareScript> (); }

	static HashSet<SquareScript> Hit (BoardScript board) { return Squares (board).Where (s => s.IsHit).ToHashSet (); }

	/// <summary>
	/// The first square in board order with no ship, not yet hit and not protected by a force
	/// field.
	/// </summary>
	static SquareScript Water (BoardScript board) { return Squares (board).First (s => s.Ship == null && !s.IsHit && !s.Indestructible); }

	static string Touch (SquareScript s) { return "touch " + s.Board.name + " " + s.BoardVerticalIndex + " " + s.BoardHorizontalIndex; }

	/// <summary>
	/// Two touches of the same square: the first aims and the second fires.
	/// </summary>
	static List<string> Fire (SquareScript s) { return Session.Do (Touch (s), Touch (s)); }

	/// <summary>
	/// Taps the bar button named after the bonus class.
	/// </summary>
	static List<string> Use (Type kind) { return Session.Do ("tap " + Bar + kind.Name); }

	static string Instruction (string text) { return "text " + Bar + "InstructionMessage: " + text; }

	/// <summary>
	/// Returns true if any one of the given texts was printed in the bottom bar.
	/// </summary>
	static bool Said (List<string> lines, string[] texts) { return texts.Any (t => lines.Printed (Bottom + t)); }

	#endregion
}
