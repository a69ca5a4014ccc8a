/*
 * When sent Show or Hide, enables or disables each Renderer found on the active object and its
 * active children.
 */
using UnityEngine;

[AddComponentMenu("iBattleships/Game objects/MeshShowHideScript")]
public class MeshShowHideScript : MonoBehaviour {

	#region Messages

	private void Show () {
		SetRenderersEnabled(true);
	}

	private void Hide () {
		SetRenderersEnabled(false);
	}

	#endregion

	#region Private methods

	private void SetRenderersEnabled (bool visible) {
		foreach (Renderer r in GetComponentsInChildren<Renderer>()) {
			r.enabled = visible;
		}
	}

	#endregion
}
