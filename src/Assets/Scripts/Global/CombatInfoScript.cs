/*
 * Tracks the running combat: its turn count, its elapsed time and whether it is still occurring.
 * Start registers the object for OnCombatStart, OnTurnChanged and OnGameOver, and those three
 * handlers are the only places that change this state.
 */
using UnityEngine;

public class CombatInfoScript : MonoBehaviour {
	private float m_timeWhenCombatStart;

	public static CombatInfoScript Instance;
			
	public int CurrentTurn {
		get;
		private set;
	}
	
	public float TimeSinceCombatStart {
		get { return Time.timeSinceLevelLoad - this.m_timeWhenCombatStart; }
	}

	public bool Occurring { get; private set; }
	
	public CombatInfoScript () {
		Instance = this;
	}
	
	private void Start () {
		Messenger.Register (this.gameObject, new string[3]{"OnCombatStart", "OnTurnChanged", "OnGameOver"});		
	}
	
	private void OnCombatStart () {		
		// The turn count restarts at 1 and the start time is taken from time since level load, so
		// TimeSinceCombatStart measures from this moment.
		CurrentTurn = 1;
		m_timeWhenCombatStart = Time.timeSinceLevelLoad;
		Occurring = true;
	}
	
	private void OnGameOver() {
		Occurring = false;
	}
	
	private void OnTurnChanged() {
		
		// The count goes up only on changes that leave the local player holding the turn.
		if (PlayerScript.Instance.IsMyTurn) {
			CurrentTurn++;
		}
	}
}
