/*
 * Sets up a cruiser when the component is added or reset in the editor: a real ShipScript, the
 * bounds of the box collider and the cannon rotations.
 */
using UnityEngine;

/// <summary>
/// Cruiser script.
/// </summary>
[AddComponentMenu("iBattleships/Game objects/CruiserScript")]
public class CruiserScript : MonoBehaviour
{
	void Reset()
	{
		ShipScript shipScript = gameObject.AddComponent<ShipScript>();
		shipScript.IsReal = true;

		BoxCollider boxCollider = gameObject.GetComponent<BoxCollider>();
		boxCollider.center = new Vector3(0, 1, 0);
		boxCollider.size = new Vector3(7,5,21);
		
		ShipCannonsScript shipCannonsScript = gameObject.AddComponent<ShipCannonsScript>();
		shipCannonsScript.BigCannonRotationToY = -60;
		shipCannonsScript.SmallCannonRotationToY = -60;
	}
}
