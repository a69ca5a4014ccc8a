/*
 * When sent Explode, waits Duration seconds, then deactivates the object and its children.
 */
using UnityEngine;

[AddComponentMenu("iBattleships/Game objects/ShipExplosionScript")]
public class ShipExplosionScript : MonoBehaviour {

	#region Public fields

	public float Duration = 3F;

	#endregion

	#region Messages

	private void Explode () {
		Invoke("ExplodeComplete", Duration);
	}

	private void ExplodeComplete () {
		gameObject.SetActiveRecursively(false);
	}

	#endregion
}
