/*
 * Switches the cloud particles on a missile hit: they clear on this player's turn and emit
 * otherwise.
 */
using UnityEngine;

[AddComponentMenu ("iBattleships/Game objects/Clouds Script")]
public class CloudsScript : MonoBehaviour {
	
	public CloudsScript(){
	}
	
	void OnMissileHitSomething(){
		if(PlayerScript.Instance.IsMyTurn)
		{
			gameObject.particleEmitter.emit = false;
			// Removes clouds already shown, since stopping emission alone would leave them
			// visible.
			gameObject.particleEmitter.ClearParticles();
		}
		else
		{
			gameObject.particleEmitter.emit = true;
		}
	}
	
}
