/*
 * Runs one ship: hit counting, a rocking animation, smoke and the sinking sequence. SetModel sets
 * the remaining and total hits from the model's square count. Each Hit lowers the count, spawns
 * pooled effects and broadcasts OnShipHit, and at zero it calls Sink. Sink marks the ship, raises
 * Sank, broadcasts OnShipSank and starts the timed sound, splash and smoke-release coroutines,
 * along with a rotation tween that ends by deactivating the object. Static fields shared by all
 * ships record whether a ship was hit this turn and which one, and OnTurnChanged clears them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Skahal.Logging;
using iBattleships.Versioning;
using iBattleships.Versioning.Helpers;

[AddComponentMenu("iBattleships/Game objects/ShipScript")]
public class ShipScript : MonoBehaviour {

	private int m_remainingHits;
	private int m_totalHits;
	private List<GameObject> m_smokes = new List<GameObject>();
	private List<GameObject> m_f14s = new List<GameObject> ();
	private ShipModel m_model;
	
	[HideInInspector]
	public GameObject Board;
	public bool IsReal;
	/// <summary>
	/// Shared by all ships: Hit sets it and OnTurnChanged sets it back to null.
	/// </summary>
	public static GameObject LastShipHitInThisTurn;
	public AudioClip SinkingSound;
	public bool BouncingAutoStart;

	private static bool s_hasAnyShipHitInThisTurn;
	
	public int RemainingHits {
		get {  return m_remainingHits; }
	}
	
	public int TotalHits {
		get { return m_totalHits; }
	}
	
	public bool IsVertical {
		get { 
			// Compares the rotation quaternion's raw y component with zero. After Flip's 90-degree
			// turn about y, that component is about 0.707, so the ship reads as not vertical.
			return this.transform.rotation.y == 0;
		}
	}
	
	public int SmokesCount {
		get {
			return this.m_smokes.Count;
		}
	}

	public static bool HasAnyShipHitInThisTurn {
		get { return s_hasAnyShipHitInThisTurn; }	
	}

	public event EventHandler Sank;
	
	private void Awake () {

		if (this.BouncingAutoStart) {
			this.StartBouncing();
		}
	}
	
	private void OnEnable () {		
		
		if (LevelLoaderScript.IsBoardScene()) {
			// Registration happens only in the board scene, and OnDisable uses the same check so
			// each registration is matched by an unregistration.
			Messenger.Register (this.gameObject, new string[3]{"OnTurnChanged", "OnCombatStart", "OnPlayerReady"});
		}
	}
	
	private void OnDisable () {		
	
		if (LevelLoaderScript.IsBoardScene()) {
			Messenger.Unregister (this.gameObject, new string[3]{"OnTurnChanged", "OnCombatStart", "OnPlayerReady"});
		}
	}
	
	private void OnCombatStart () {
	
		// Enemy-board ships stop rocking for good. Player-board ships pause only if the local
		// player holds the turn, then follow the board-showing messages.
		if (this.Board.GetInstanceID() == BoardScript.EnemyBoard.GetInstanceID()) {
			iTween.Pause (this.gameObject, true);
		}
		else {
		
			if (PlayerScript.Instance.IsMyTurn) {
				iTween.Pause (this.gameObject, true);
			}
		
			// Only player-board ships register here, so only they resume rocking when the player
			// board is shown and pause when the enemy board is shown.
			Messenger.Register (this.gameObject, new string[2]{"OnPlayerBoardShowing", "OnEnemyBoardShowing"});
		}
	}
	
	private void OnPlayerReady () {
	
		// Ships that already started rocking in Awake are skipped, and only ships on the player
		// board start here.
		if (this.BouncingAutoStart == false && this.Board.GetInstanceID() == BoardScript.PlayerBoard.GetInstanceID()) {
			this.StartBouncing();
		}
	}
	
	private void StartBouncing () {
	
		// Example: if +8 is picked, the ship tilts 8 degrees about z and then ping-pongs toward z
		// = -8 over 8 seconds, rocking between the two tilts.
		float rotation = (RandomHelper.NextBool()) ? 8 : -8;
		this.transform.Rotate(0, 0, rotation);
				
		iTweenHelper.RotateTo(this.gameObject,
			"z", rotation * -1,
			"time", 8f,
			"easetype", iTween.EaseType.easeInOutSine,
			"looptype", iTween.LoopType.pingPong);

		// The null check lets rocking start when no PlayerScript exists. Otherwise the tween is
		// paused at once if the local player holds the turn.
		if (PlayerScript.Instance != null && PlayerScript.Instance.IsMyTurn) {
			iTween.Pause (this.gameObject, true);
		}
	}
	
	/// <summary>
	/// Unity calls Reset when the component is added or reset in the editor. It tags the object as
	/// a ship and adds a trigger collider and an audio source that does not play on awake.
	/// </summary>
	private void Reset () {
	
		base.gameObject.tag = "Ship";
		BoxCollider boxCollider = base.gameObject.AddComponent<BoxCollider> ();
		boxCollider.isTrigger = true;
		AudioSource audioSource = base.gameObject.AddComponent<AudioSource> ();
		audioSource.playOnAwake = false;
	}

	private void OnTurnChanged () {

		s_hasAnyShipHitInThisTurn = false;
		LastShipHitInThisTurn = null;
	}
	
	private void OnPlayerBoardShowing () {
		iTween.Resume (this.gameObject, true);
	}
	
	private void OnEnemyBoardShowing () {
		iTween.Pause (this.gameObject, true);
	}

	public void Hit(Vector3 position) {
	
		// The static turn flags are set before the broadcast, so OnShipHit listeners already see
		// this ship as hit this turn.
		s_hasAnyShipHitInThisTurn = true;
		LastShipHitInThisTurn = this.gameObject;

		this.m_remainingHits--;
		SHLog.Debug ("Hit(" + this.m_model + "): " + this.m_remainingHits);
		
		if (Options.VibrateEnabled) {
			SHDevice.Vibrate();
		}
		
		PoolsManager.GetGameObject ("ShipExplosion", position);

		// Submarines get an explosion but no smoke.
		if (m_model != ShipModel.Submarine) {
			CreateSmoke(position);
		}
		
		Messenger.Send("OnShipHit", this.gameObject);
		
		// Sink runs only on the hit that brings the count to exactly zero.
		if(m_remainingHits == 0) {
			Sink ();
		}
			
	}

	public void CreateSmoke(Vector3 position) {

		GameObject smoke;
		// Only the hit point's x and z are kept, so the smoke sits at height 0.
		position = new Vector3 (position.x, 0, position.z);
		smoke = PoolsManager.GetGameObject ("ShipSmoke", position);
		m_smokes.Add (smoke);
	}

	private void Sink() {
		
		// Removing the message receiver first keeps the sinking ship from reacting to the
		// OnShipSank broadcast and later messages.
		MarkAsSank ();

		OnSank(EventArgs.Empty);	

		Messenger.Send("OnShipSank", this.gameObject);

		// Timings: splash after 3 s, sound after 3.4 s, smokes released after 4 s, and the
		// rotation lasts 7 s.
		StartCoroutine (this.PlaySinkingSound());
		AnimateToSink (7f);
		StartCoroutine (ShowShipWaterSplash ());
		StartCoroutine (DisableSmokes ());
	}

	private IEnumerator ShowShipWaterSplash() {
	
		SHLog.Debug ("Water splash1");
		yield return new WaitForSeconds (3f);
		SHLog.Debug ("Water splash2");

		BoardScript boardScript = Board.GetComponent<BoardScript>();
		IList<SquareScript> shipSquares = boardScript.GetShipSquares(this.gameObject);

		SHLog.Debug ("Water splash3");
		foreach (SquareScript square in shipSquares) {	
			SHLog.Debug("Water splash");
			PoolsManager.GetGameObject("ShipWaterSplash", square.transform.position);
		}
	}

	private IEnumerator PlaySinkingSound() {
		yield return new WaitForSeconds (3.4f);
		this.audio.PlayOneShot (this.SinkingSound, 0.7f);
	}

	private void AnimateToSink(float time) {
	
		// A time of zero skips the tween and snaps to a fixed upside-down rotation, picked by the
		// current x component.
		if (time == 0) {

			if (transform.rotation.x == 0) {
				transform.rotation = new Quaternion(0,0,-1,0);
			}
			else {
				transform.rotation = new Quaternion(-1,0,-1,0);
			}

			return;
		}


		// Stopping the running tweens ends the ping-pong rocking so it can't fight the sink
		// rotation.
		iTween.Stop(this.gameObject, true);
		iTweenHelper.RotateTo(this.gameObject,
			"z", RandomHelper.NextBool() ? 180 : -180,
	        "time", time,
			"easetype", iTween.EaseType.easeInOutBack,
			"oncomplete", "AnimateToSinkComplete");
	}

	private void AnimateToSinkComplete () {
		this.SendMessage("OnShipSank");
		Destroy (this.collider);
		this.gameObject.active = false;
	}

	private void MarkAsSank() {
		//Não deve recber nada mais.
		Destroy (GetComponent<MessageReceiverScript> ());

		SendMessage ("Show");
	}
	
	private IEnumerator DisableSmokes() {

		yield return new WaitForSeconds (4f);
		
		// Returns every smoke to the pool in the order it was created and empties the list, so
		// SmokesCount drops to 0.
		while (this.m_smokes.Count > 0) {
		
			GameObject smoke = m_smokes[0];
			PoolsManager.ReleaseGameObject("ShipSmoke", smoke);
			this.m_smokes.RemoveAt(0);
		}
	}

	private void SetModel(ShipModel model) {

		m_model = model;
		// Example: a Cruiser gets 3 remaining hits and 3 total hits.
		m_remainingHits = GetSquaresByModel (model);
		m_totalHits = m_remainingHits;

		if (this.m_model == ShipModel.Battleship) {

			GameObject[] f14s = GameObject.FindGameObjectsWithTag("F14");
		
			foreach (GameObject f14 in f14s) {			
				// F14-tagged objects count as this battleship's only when their grandparent
				// transform is this ship.
				if (f14.transform.parent.parent == this.transform) {
					this.m_f14s.Add(f14);
				}
			}
		}
	}
	
	public ShipModel GetModel() {
		return this.m_model;
	}

	public static int GetSquaresByModel(ShipModel model) {
		switch (model) {
	
		case ShipModel.Submarine:
			return 1;
		case ShipModel.Destroyer:
		case ShipModel.GhostShip:
			return 2;
		case ShipModel.Cruiser:
			return 3;
		// Battleship, and any model not listed above, takes 4 squares.
		default:
			return 4;
		}
	}
	
	public static int GetSquares(GameObject ship) {
		return GetSquaresByModel (ship.GetComponent<ShipScript> ().m_model);
	}
	
	public static ShipModel GetModel (GameObject ship) {
		return ship.GetComponent<ShipScript> ().m_model;
	}
	
	public static String GetModelName (GameObject ship) {
	
		ShipModel model = ship.GetComponent<ShipScript> ().m_model;
		
		switch (model) {
		
		case ShipModel.Battleship:
			// The Battleship model shows the aircraft-carrier text.
			return Globalization.Texts.AircraftCarrier.ToUpperInvariant();
		case ShipModel.Cruiser:
			return Globalization.Texts.Cruiser.ToUpperInvariant();
		case ShipModel.Destroyer:
			return Globalization.Texts.Destroyer.ToUpperInvariant();
		case ShipModel.GhostShip:
			return Globalization.Texts.GhostShip.ToUpperInvariant();
		default:
			return Globalization.Texts.Submarine.ToUpperInvariant();
		
		}
		
	}
	
	private void Flip() {
		this.transform.Rotate (0, 90, 0);
	}
	
	private void Unflip () {
		this.transform.Rotate (0, -90, 0);
	}
	
	private void OnSank(EventArgs e)
	{
	    if (Sank != null)
	    {
	      // Invokes the delegates. 
	      Sank(this, e);
	    }
	}
	
	public static bool IsSank(GameObject ship) {
		// True only when exactly zero hits remain. A ship whose model was never set also has zero
		// and counts as sunk.
		return ship.GetComponent<ShipScript>().m_remainingHits == 0;
	}
}
