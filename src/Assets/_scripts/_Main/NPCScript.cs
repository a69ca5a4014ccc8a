/*
 * Drives the single-player opponent. Start builds the AI for the chosen level, deploys its ships
 * and announces its name and readiness. Message handlers fill a shared NPCInputInfo with the
 * results of the AI's shots, recording them only while it is not the player's turn. When the turn
 * passes to the AI, a coroutine waits, calls PlayTurn with that input, then clears the hit and
 * sink flags.
 */
using UnityEngine;
using System.Collections;
using Skahal.Logging;

public class NPCScript : MonoBehaviour
{
		private static NPCScript s_instance;
		private INonPlayerCharacterAI m_AI;
		private bool m_hasHitSomethingInThisTurn;
		
		public NPCScript ()
		{
				// Because the constructor stores the instance, Instance refers to the most
				// recently constructed script.
				s_instance = this;
		}
		
		public static NPCScript Instance {
				get { return s_instance; }
		}
		
		private void Start ()
		{
				DefineAILevel ();
				m_AI.DeployArmada ();
				Messenger.Send ("OnEnemyNameDefined", GetAILevelName (LevelLoaderScript.Instance.SinglePlayerAILevel));
				Messenger.Send ("OnEnemyIsReady");
		}
		
		private string GetAILevelName (SinglePlayerAILevel level)
		{
				switch (level) {
				case SinglePlayerAILevel.Easy:
						return Globalization.Texts.EasyMode;
				case SinglePlayerAILevel.Medium:
						return Globalization.Texts.MediumMode;
				case SinglePlayerAILevel.Hard:
						return Globalization.Texts.HardMode;
				case SinglePlayerAILevel.Extreme:
						return Globalization.Texts.ExtremeMode;
				// Any unlisted level falls back to the enum's name.
				default:
						//Should never happen!							
						return level.ToString ();
						 
				}
		}


		private NPCInputInfo m_AIInput = new NPCInputInfo ();
		
		private void DefineAILevel ()
		{
				switch (LevelLoaderScript.Instance.SinglePlayerAILevel) {
				case SinglePlayerAILevel.Easy:
						m_AI = new NPCEasyAI ();
						break;
				case SinglePlayerAILevel.Medium:
						m_AI = new NPCMediumAI ();
						break;
				case SinglePlayerAILevel.Hard:
						m_AI = new NPCHardAI ();
						break;
				case SinglePlayerAILevel.Extreme:
						m_AI = new NPCExtremeAI ();
						break;
				}
		}
		
		private void OnSquareHit (SquareScript square)
		{
				if (!PlayerScript.Instance.IsMyTurn) {
						m_AIInput.LastSquareFired = square;
						m_AIInput.LastSquareFiredScript = square.GetComponent <SquareScript> ();
						// LastSquareFiredWithShip is only updated if OnShipHit has already set the
						// hit flag for this shot.
						if (m_AIInput.HasHitShipInLastFire) {
								m_AIInput.LastSquareFiredWithShip = m_AIInput.LastSquareFired;
								m_AIInput.LastSquareFiredWithShipScript = m_AIInput.LastSquareFiredScript;
						}
				}
		}
		
		private void OnShipHit ()
		{
				if (!PlayerScript.Instance.IsMyTurn) {
						m_AIInput.HasHitShipInLastFire = true;
				}
		}
		
		private void OnShipSank ()
		{
				if (!PlayerScript.Instance.IsMyTurn) {
						m_AIInput.HasSankShipInLastFire = true;
				}
		}
		
		private void OnTurnChanged ()
		{
				if (!PlayerScript.Instance.IsMyTurn) {
						StartCoroutine (DelayChangeTurn ());
				}
		}
		
		private IEnumerator DelayChangeTurn ()
		{
				m_hasHitSomethingInThisTurn = false;
				//Time for others changeTurn
				yield return new WaitForSeconds (4);
				if (!PlayerScript.Instance.IsGameOver) {
						yield return new WaitForSeconds (1);
						m_AI.PlayTurn (m_AIInput);
						// Cleared right after PlayTurn returns, so flags set afterwards by this
						// turn's shot are the ones the next PlayTurn reads.
						m_AIInput.HasHitShipInLastFire = false;
						m_AIInput.HasSankShipInLastFire = false;
				}
		}

		private void OnMissileHitSomething ()
		{
				// Sends OnEnemyPlayed at most once per AI turn; DelayChangeTurn resets the guard.
				if (!PlayerScript.Instance.IsMyTurn && !m_hasHitSomethingInThisTurn) {
						m_hasHitSomethingInThisTurn = true;
						Messenger.Send ("OnEnemyPlayed");
				}
		}
}
