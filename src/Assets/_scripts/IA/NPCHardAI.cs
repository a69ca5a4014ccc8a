/*
 * Chooses the computer opponent's ship layout and its shots at the player's board by keeping a
 * score for each player square. Each PlayTurn builds the score list once, applies the exclusion
 * left by a teleguided shot, updates the miss streak and rescores the squares. It then hands the
 * turn to a handler for the enemy's current bonus, and most handlers end in Fire. Negative scores
 * persist, because CalcSquaresScore skips them, so hit squares and other excluded squares stay out
 * of play across turns. The handlers are virtual, so NPCMediumAI can make weaker choices while
 * reusing the same scoring state.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class NPCHardAI : INonPlayerCharacterAI
{
		/// <summary>
		/// Marks a square as permanently out of play. Because it is negative, CalcSquaresScore
		/// never recomputes it and GetBestSquareToFire never picks it.
		/// </summary>
		private const int WorstScore = -100;
		/// <summary>
		/// A hit, smoked neighbour whose entry holds this score earns no smoke bonus in
		/// CalcScoreBySmokedSquaresAroundInSquarely.
		/// </summary>
		private const int GhostShipScore = -200;
		private BoardScript m_playerBoardScript;
		/// <summary>
		/// Built on the first PlayTurn from the player's not-hit squares and reused for the rest of
		/// the game; each entry keeps its Score and ShipsProbability between turns.
		/// </summary>
		private List<SquareAIInfo> m_squaresInfo;
		/// <summary>
		/// Set when a teleguided bonus is executed, so the next PlayTurn can exclude squares before
		/// scoring.
		/// </summary>
		private bool m_teleguidedUsed;
		private int m_lastPlayerRemainingHits;
		/// <summary>
		/// Counts consecutive turns whose last shot hit no ship; any hit resets it.
		/// </summary>
		private int m_turnsWithoutHitShip;

		public NPCHardAI ()
		{
		}

		public virtual void DeployArmada ()
		{
				Initialize ();
				// Hard tolerates fewer contacts between ships than NPCMediumAI, which passes 5.
				RedeployUntilLessThanCollisionPoints (3);
		}

		/// <summary>
		/// Counts contacts by visiting each square of each ship and adding one for every neighbour
		/// from GetSquaresAroundInSquarely that holds a different ship. Two touching squares
		/// therefore count twice, once from each side.
		/// </summary>
		protected void RedeployUntilLessThanCollisionPoints (int maxCollisionPoints)
		{
				var board = BoardScript.EnemyBoardScript;
				var ships = board.Ships;
				var collisionPoints = 0;
				foreach (var ship in ships) {
						var shipSquares = board.GetShipSquares (ship); 
						foreach (var square in shipSquares) {
								var squaresAround = board.GetSquaresAroundInSquarely (square);

								foreach (var squareAround in squaresAround) {
										if (squareAround.Ship != null && squareAround.Ship.GetInstanceID () != ship.GetInstanceID ()) {
												collisionPoints++;
										}
								}
						}

				}
				
				// The integer Random.Range excludes its upper bound, so with 3 the threshold is 0,
				// 1 or 2. Zero contacts never redeploy, one contact redeploys one time in three,
				// two contacts two in three, and three or more always. DeployArmada is virtual, so
				// the retry uses the subclass's own limit.
				if (collisionPoints > UnityEngine.Random.Range (0, maxCollisionPoints)) {
						board.RedeployArmada ();
						DeployArmada ();
				}
		}

		public void PlayTurn (NPCInputInfo input)
		{
				// Must run before CheckTeleguidedUsed and the scoring, which look squares up in
				// this list.
				CreateSquaresInfo ();

				// Runs before CalcSquaresScore, so the WorstScore marks it sets are skipped there
				// rather than overwritten.
				CheckTeleguidedUsed (input);

				CollectStatistics (input);

				CalcSquaresScore ();

				// No bonus, or a bonus type not listed here, falls back to a plain shot.
				var currentBonus = BonusBarController.EnemyBonusBarController.CurrentBonus;
				if (currentBonus == null) {
						Fire (input);
				} else if (currentBonus is TeleguidedBonus) {
						UseTeleguidedBonus (currentBonus as TeleguidedBonus, input);
				} else if (currentBonus is MultiFireBonus) {
						UseMultiFireBonus (currentBonus as MultiFireBonus, input);
				} else if (currentBonus is RadarBonus) {
						UseRadarBonus (currentBonus as RadarBonus, input);
				} else if (currentBonus is DoubleDamageBonus) {
						UseDoubleDamageBonus (currentBonus as DoubleDamageBonus, input);
				} else if (currentBonus is ForceFieldBonus) {
						UseForceFieldBonus (currentBonus as ForceFieldBonus, input);
				} else if (currentBonus is GhostShipBonus) {
						UseGhostShipBonus (currentBonus as GhostShipBonus, input);
				} else if (currentBonus is CrossFireBonus) {
						UseCrossFireBonus (currentBonus as CrossFireBonus, input);
				} else if (currentBonus is FullDamageBonus) {
						UseFullDamageBonus (currentBonus as FullDamageBonus, input);
				} else if (currentBonus is HorizontalBomberBonus) {
						UseHorizontalBomberBonus (currentBonus as HorizontalBomberBonus, input);
				} else if (currentBonus is VerticalBomberBonus) {
						UseVerticalBomberBonus (currentBonus as VerticalBomberBonus, input);
				} else {
						Fire (input);
				}



		}

		protected void Fire (NPCInputInfo input)
		{
				// If the chosen square has already been hit, a random not-hit square of the
				// player's board is used instead.
				var squareToFire = GetBestSquareToFire ().Script;
				if (squareToFire.IsHit) {
						var freeSquares = m_playerBoardScript.GetSquaresNotHit ();
						squareToFire = freeSquares [UnityEngine.Random.Range (0, freeSquares.Count)].GetComponent <SquareScript> ();
				}

				BoardScript.HighlightSquare = squareToFire;

				// The missile starts at the enemy board's position and flies to the target square.
				MissilePoolScript.Fire (BoardScript.EnemyBoard.transform.position, squareToFire.transform.position); //Fire
		}

		protected void Initialize ()
		{
				m_playerBoardScript = BoardScript.PlayerBoardScript;
		}

		private void CreateSquaresInfo ()
		{
				// Built only once. Squares already hit at that moment get no entry, and for them
				// GetInfo returns null.
				if (m_squaresInfo == null) {
						m_squaresInfo = new List<SquareAIInfo> ();
						var notHitSquares = BoardScript.PlayerBoardScript.GetSquaresNotHit ();
						foreach (var square in notHitSquares) {
								var squareInfo = new SquareAIInfo ();
								squareInfo.Square = square.gameObject;
								squareInfo.Script = square;
								m_squaresInfo.Add (squareInfo);
						}
				}
		}

		protected virtual void UseTeleguidedBonus (TeleguidedBonus teleguidedBonus, NPCInputInfo input)
		{
				// With smoke on the player's board, the bonus is kept and a normal shot is fired.
				if (m_playerBoardScript.HasSmoke ()) {
						Fire (input);
				} else {
						// No Fire call here. The flag makes the next PlayTurn process
						// input.LastSquareFiredScript.
						m_teleguidedUsed = true;
						BonusBarController.EnemyBonusBarController.ExecuteCurrentBonus ();
				}

		}

		private void CheckTeleguidedUsed (NPCInputInfo input)
		{
				if (m_teleguidedUsed) {
						m_teleguidedUsed = false;

						var lastSquareHit = input.LastSquareFiredScript;
						// Marks every square whose horizontal index is above the last fired
						// square's as WorstScore, across all vertical indices. For example, index
						// 3 on a board ten wide excludes indices 4 to 9.
						for (var h = lastSquareHit.BoardHorizontalIndex + 1; h < Config.BoardHorizontalSquares; h++) {
								for (var v = 0; v < Config.BoardVerticalSquares; v++) {
										var squareScript = m_playerBoardScript.GetSquareAt (v, h);
										var info = GetInfo (squareScript);
										info.Score = WorstScore;
								}
						}
				}
		}

		protected virtual void UseMultiFireBonus (MultiFireBonus multiFireBonus, NPCInputInfo input)
		{
				// Keeps the bonus only when one player ship remains and the board shows smoke;
				// otherwise it uses the bonus without firing here.
				if (m_playerBoardScript.CountShipsNotSank () == 1 && m_playerBoardScript.HasSmoke ()) {
						Fire (input);
				} else {
						BonusBarController.EnemyBonusBarController.ExecuteCurrentBonus ();
				}
		}

		protected virtual void UseRadarBonus (RadarBonus radarBonus, NPCInputInfo input)
		{
				// After executing the bonus, queries the radar's ship count around the current
				// best square.
				BonusBarController.EnemyBonusBarController.ExecuteCurrentBonus ();

				var bestSquare = GetBestSquareToFire ();
				var shipsAroundCount = radarBonus.CountShipsAround (bestSquare.Script);

				var squaresAround = m_playerBoardScript.GetSquaresAround (bestSquare.Script);
				if (shipsAroundCount == 0) {
						// With no ships near, every neighbour loses a point now. Any neighbour
						// that drops below zero stays excluded, because CalcSquaresScore skips
						// negative scores.
						SetScores (squaresAround, -1);
				} else {
						// ShipsProbability only reaches Score on the next CalcSquaresScore, where
						// it counts double, so this turn's Fire still uses the current scores.
						SetShipsProbability (squaresAround, shipsAroundCount);
				}

				Fire (input);
		}

		protected virtual void UseDoubleDamageBonus (IBonus bonus, NPCInputInfo input)
		{
				// Spends the bonus only when the player's board has smoke or
				// GetGreatestShipSquaresNotSank returns 2; the shot is fired either way.
				if (m_playerBoardScript.HasSmoke () || m_playerBoardScript.GetGreatestShipSquaresNotSank () == 2) {
						BonusBarController.EnemyBonusBarController.ExecuteCurrentBonus ();
				}
				Fire (input);
		}

		protected virtual void UseForceFieldBonus (ForceFieldBonus bonus, NPCInputInfo input)
		{
				// Picks a square on the AI's own board to shield, then fires.
				BonusBarController.EnemyBonusBarController.ExecuteCurrentBonus ();
				var board = BoardScript.EnemyBoardScript;
				IList<SquareScript> squarePossibilities = null;
				// If the player holds a teleguided bonus, shields the square that bonus would
				// reach first.
				if (BonusBarController.PlayerBonusBarController.CurrentBonus is TeleguidedBonus) {
						var teleguidedBonus = BonusBarController.PlayerBonusBarController.CurrentBonus as TeleguidedBonus;
						var nearestShipSquare = teleguidedBonus.GetNearestShipSquareToFire (BoardScript.PlayerBoard, BoardScript.EnemyBoardScript);
						squarePossibilities = new List<SquareScript> ();
						squarePossibilities.Add (nearestShipSquare);
				} else {
						// When its own board has smoke and one ship is left, or there are several
						// smoke squares, GetSquaresNotFreeAndNotHit supplies the candidates. With
						// a single smoke square, its not-hit neighbours are the candidates
						// instead.
						if (board.HasSmoke ()) {
								if (board.CountShipsNotSank() == 1) {
										squarePossibilities = board.GetSquaresNotFreeAndNotHit ();
								} else {
										var squaresWithSmoke = board.GetSquaresWithSmoke ();
										if (squaresWithSmoke.Count () > 1) {
												squarePossibilities = board.GetSquaresNotFreeAndNotHit ();
										} else {
												foreach (var squareWithSmoke in squaresWithSmoke) {
														squarePossibilities = board.GetSquaresNotHitAroundInSquarely (squareWithSmoke);
														if (squarePossibilities.Count > 0) {
																break;
														}
												}
										}


								}


						}
				}

				// Any other case, or an empty candidate list, falls back to a random not-hit
				// square of its own board.
				if (squarePossibilities == null || squarePossibilities.Count == 0) {
						squarePossibilities = board.GetSquaresNotHit ();
				}
				
				ForceFieldBonus.CreateForceField (squarePossibilities [UnityEngine.Random.Range (0, squarePossibilities.Count)]);
				Fire (input);
		}

		protected virtual void UseGhostShipBonus (GhostShipBonus bonus, NPCInputInfo input)
		{
				BonusBarController.EnemyBonusBarController.ExecuteCurrentBonus ();
				Fire (input);
		}

		protected virtual void UseFullDamageBonus (IBonus bonus, NPCInputInfo input)
		{
				// Follows the double damage rule through virtual dispatch, so a subclass override
				// of UseDoubleDamageBonus applies here too.
				UseDoubleDamageBonus (bonus, input);
		}

		protected virtual void UseCrossFireBonus (IBonus bonus, NPCInputInfo input)
		{
				BonusBarController.EnemyBonusBarController.ExecuteCurrentBonus ();
				Fire (input);
		}

		protected virtual void UseVerticalBomberBonus (IBonus bonus, NPCInputInfo input)
		{
				BonusBarController.EnemyBonusBarController.ExecuteCurrentBonus ();
				Fire (input);
		}

		protected virtual void UseHorizontalBomberBonus (IBonus bonus, NPCInputInfo input)
		{
				BonusBarController.EnemyBonusBarController.ExecuteCurrentBonus ();
				Fire (input);
		}

		protected virtual SquareAIInfo GetBestSquareToFire ()
		{
				// Exactly four misses in a row switch to a random not-hit square. The counter
				// keeps rising after that, so from the fifth miss on the scoring is used again
				// until a hit resets it.
				if (m_turnsWithoutHitShip == 4) {
						var notHitSquares = m_playerBoardScript.GetSquaresNotHit ();
						return GetInfo (notHitSquares [UnityEngine.Random.Range (0, notHitSquares.Count)]);
				}
				// Sorts the shared list in place. The loop then gathers the run of non-negative
				// entries that share the score of the first non-negative entry in sort order, and
				// one of them is picked at random.
				m_squaresInfo.Sort ();
				var orderedSquares = new List<SquareAIInfo> ();
				foreach (var square in m_squaresInfo) {
						if (square.Score >= 0) {
								if (orderedSquares.Count > 0) {
										if (orderedSquares [0].Score != square.Score) {
												break;
										} else {
												orderedSquares.Add (square);
										}
								} else {
										orderedSquares.Add (square);
								}

						}
				}
				return orderedSquares [UnityEngine.Random.Range (0, orderedSquares.Count)];
		}

		protected List<SquareAIInfo> GetSquaresOrdered ()
		{
				// Returns the live list rather than a copy, so callers see and can change the
				// scoring entries.
				m_squaresInfo.Sort ();

				return m_squaresInfo;
		}

		private void CollectStatistics (NPCInputInfo input)
		{
				// Reads the flag that NPCScript clears after each PlayTurn, so it reflects the
				// shot fired on the previous turn.
				if (input.HasHitShipInLastFire) {
						m_turnsWithoutHitShip = 0;
				} else {
						m_turnsWithoutHitShip++;
				}
		}

		private SquareAIInfo GetInfo (SquareScript square)
		{
				// Matches entries by board indices, not by reference. List.Find yields null when
				// no entry matches.
				return m_squaresInfo.Find (item => item.Script.BoardHorizontalIndex == square.BoardHorizontalIndex && item.Script.BoardVerticalIndex == square.BoardVerticalIndex);
		}

		private void SetScores (IList<SquareScript> squares, int score)
		{
				foreach (var square in squares) {
						GetInfo (square).Score += score;		
				}
		}

		private void SetShipsProbability (IList<SquareScript> squares, int probability)
		{
				foreach (var square in squares) {
						var squareInfo = m_squaresInfo.Find (item => item.Script.BoardHorizontalIndex == square.BoardHorizontalIndex && item.Script.BoardVerticalIndex == square.BoardVerticalIndex);
						if (squareInfo != null) {
								squareInfo.ShipsProbability = probability;
						}
				}
		}

		/// <summary>
		/// Recomputes every non-negative score from zero each turn and leaves negative scores
		/// untouched.
		/// </summary>
		private void CalcSquaresScore ()
		{
				foreach (var square in m_squaresInfo) {
						if (square.Score < 0) {
								continue;
						}

						var squareScript = square.Script;

						square.Score = 0;

						// A square hit since the last turn is excluded for good.
						if (squareScript.IsHit) {
								square.Score = WorstScore;
								continue;
						}

						// Example: ShipsProbability 2, three not-hit neighbours and one hit,
						// smoked neighbour with no smoked square beyond it gives 4 + 3 + 8 = 15.
						// Diagonal hits are added on top when the board has smoke.
						square.Score += square.ShipsProbability * 2;
						square.Score += CalcScoreBySmokedSquaresAroundInSquarely (square.Script, true);

						if (m_playerBoardScript.HasSmoke ()) {
								square.Score += CalcScoreByHitSquaresAroundInDiagonal (square.Script);
						}

						// Raising ShipsProbability here persists between turns, so, other things
						// equal, this square's score climbs by two each turn.
						if (square.Script.Indestructible) {
								square.Score++;
								square.ShipsProbability++;
						}


				}
		}

		/// <summary>
		/// Adds one point for each hit square among the diagonal neighbours.
		/// </summary>
		private int CalcScoreByHitSquaresAroundInDiagonal (SquareScript centerSquare)
		{
				var squaresAround = m_playerBoardScript.GetSquaresAroundInDiagonal (centerSquare);
				var score = 0;
				foreach (var squareAround in squaresAround) {
						if (squareAround.IsHit) {
								score++;
						}
				}

				return score;
		}

		/// <summary>
		/// Each not-hit neighbour adds 1. A hit neighbour adds 8 only if it is smoked and its
		/// entry's score is not GhostShipScore; otherwise it adds nothing.
		/// </summary>
		private int CalcScoreBySmokedSquaresAroundInSquarely (SquareScript centerSquare, bool recursive)
		{
				var squaresAround = m_playerBoardScript.GetSquaresAroundInSquarely (centerSquare);

				var score = 0;
				foreach (var squareAround in squaresAround) {
						if (squareAround.IsHit) {
								if (squareAround.HasSmoke && GetInfo (squareAround).Score != GhostShipScore) {
										score += 8;

										if (recursive) {
												var centerSquareScript = centerSquare;
												var squareAroundScript = squareAround;

												IList<SquareScript> squaresHit = null;
												// When recursive, looks along the line through the
												// smoked neighbour: GetSquaresHitHorizontal is used
												// for a shared horizontal index and
												// GetSquaresHitVertical for a shared vertical index.
												// If the first square returned is smoked, another 8
												// is added.
												if (centerSquareScript.BoardHorizontalIndex == squareAroundScript.BoardHorizontalIndex) {
														squaresHit = m_playerBoardScript.GetSquaresHitHorizontal (squareAround);
												} else if (centerSquareScript.BoardVerticalIndex == squareAroundScript.BoardVerticalIndex) {
														squaresHit = m_playerBoardScript.GetSquaresHitVertical (squareAround);
												}

												if (squaresHit != null && squaresHit.Count > 0) {
														var squareHit = squaresHit [0].GetComponent <SquareScript> ();
														if (squareHit.HasSmoke) {
																score += 8;
														}
												}
										}

								}
						} else {
								score++;
						}
				}

				return score;
		}

		/// <summary>
		/// Colours each player square by its score: 0 white, 1 red, 2 yellow, 3 green, WorstScore
		/// grey, GhostShipScore magenta, other negative scores black and higher scores blue.
		/// </summary>
		private void DisplayScores ()
		{
				foreach (var square in m_squaresInfo) {
						var color = Color.white;
						switch (square.Score) {
						case 0:
								color = Color.white;
								break;
						case 1:
								color = Color.red;
								break;
						case 2:
								color = Color.yellow;
								break;
						case 3:
								color = Color.green;
								break;
						case WorstScore:
								color = Color.grey;
								break;
						case GhostShipScore:
								color = Color.magenta;
								break;
						default:
								if (square.Score < 0) {
										color = Color.black;
								} else {
										color = Color.blue;
								}
								break;
						}
						square.Square.renderer.material.color = color;
				}
		}

}
