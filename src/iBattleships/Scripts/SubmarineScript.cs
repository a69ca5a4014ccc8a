/*
 * Reset, which Unity runs in the editor when the component is added or reset, sets up the
 * submarine. It adds a ShipScript marked real, resizes the existing BoxCollider and adds the
 * periscope animator.
 */
using UnityEngine;

[AddComponentMenu("iBattleships/Game objects/SubmarineScript")]
public class SubmarineScript : MonoBehaviour {
	
	private void Reset () {	
	
		ShipScript script = base.gameObject.AddComponent<ShipScript>();
		script.IsReal = true;

		// A missing BoxCollider makes this null and the next line throw.
		BoxCollider boxCollider = base.gameObject.GetComponent<BoxCollider>();
		boxCollider.center = new Vector3(0,2,0);
		boxCollider.size = new Vector3(3,1,6);
		
		base.gameObject.AddComponent<SubmarinePeriscopeScript>();
	}
}
