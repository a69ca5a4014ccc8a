/*
 * Animates the child Periscope with two endless ping-pong iTween loops: a small local z rotation
 * and a local y movement, each with a random duration. The loops start in Awake when AutoStart is
 * set, otherwise on the OnCombatStart message. They are paused at once when it is the local
 * player's turn.
 */
using UnityEngine;

[AddComponentMenu("iBattleships/Game objects/SubmarinePeriscopeScript")]
public class SubmarinePeriscopeScript : MonoBehaviour {
	
	public bool AutoStart;

	private void Awake () {	
		if (AutoStart) {
			AnimatePeriscope ();
		}
	}
	
	/// <summary>
	/// With AutoStart the loops already run from Awake, so a second start here would stack
	/// duplicate tweens.
	/// </summary>
	private void OnCombatStart () {
	
		if (!AutoStart) {
		
			AnimatePeriscope();
		}
	}
	
	private void AnimatePeriscope () {
	
		Transform periscope = transform.FindChild ("Periscope");
		
		if (periscope == null) {
			Debug.LogWarning("Periscope does not found on submarine.");
			return;
		}
				
		// Each leg takes between 14 and 28 s, picked once per start.
		iTweenHelper.RotateBy(periscope.gameObject,
			"islocal", true,
			"z", 1f,
			"time", Random.Range(14f, 28f),
			"easetype", iTween.EaseType.easeInOutBack,
			"looptype", iTween.LoopType.pingPong);
		
		iTweenHelper.MoveTo(periscope.gameObject,
			"islocal", true,
			"y", 0.7f,
			"time", Random.Range(10f, 25f),
			"easetype", iTween.EaseType.easeInOutBack,
			"looptype", iTween.LoopType.pingPong);

		// Pauses every tween on the periscope object.
		if (PlayerScript.Instance != null && PlayerScript.Instance.IsMyTurn) {
			iTween.Pause(periscope.gameObject);
		}
	}	
}
