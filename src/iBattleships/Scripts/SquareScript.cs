/*
 * A single board cell that knows its grid indices, its board and any ship on it, and handles being
 * fired at and placing the fire button. Hit first uses up the Indestructible flag. Otherwise it
 * marks the cell as hit, removes its collider, shrinks it to nothing, splashes water if the cell
 * is empty and sends OnHit and OnSquareHit. Static helpers read the hit and smoke state from a
 * GameObject and find the nearest other square.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("iBattleships/Game objects/SquareScript")]
public class SquareScript : MonoBehaviour {
	
	private bool m_isHit = false;
	public Texture AimTexture;
	public Material AimMaterial;
	
	[HideInInspector]
	public int BoardVerticalIndex;
	[HideInInspector]
	public int BoardHorizontalIndex;
	[HideInInspector]
	public GameObject Ship;
	[HideInInspector]
	public GameObject Board;
	[HideInInspector]
	public bool Indestructible;
	
	public static GameObject LastSquareHit;
	/// <summary>
	/// Loaded once from Resources when the class is first initialized, and HideAim uses it to
	/// restore a square's normal look.
	/// </summary>
	public static Material SquareMaterial = (Material) Resources.Load("SquareMaterial");
	
	public bool IsHit {
		get { 
			return this.m_isHit;
		}
	}
	
	public bool HasSmoke {
		get {
			// A square smokes only while it has been hit and holds a ship that has not yet sunk.
			return (this.m_isHit == true && this.Ship != null && ShipScript.IsSank(this.Ship) == false);
		}
	}

	/// <summary>
	/// Hit the specified square and return true when it is a destructible square.
	/// </summary>
	public bool Hit() {		
	
		// An indestructible square soaks up one shot: the flag is cleared and false is returned,
		// so the next shot hits normally.
		if (this.Indestructible) {		
			this.Indestructible = false;
			return false;
		}
	
		MarkAsHit ();
        
		// Only empty squares get a water splash here.
		if (Ship == null) {		
			PoolsManager.GetGameObject ("WaterSplash", transform.position);						
		}
		
		this.SendMessage("OnHit", SendMessageOptions.DontRequireReceiver);
		
		Messenger.Send("OnSquareHit", this);
		return true;
	}
	
	private void MarkAsHit () {	
		LastSquareHit = this.gameObject;
		m_isHit = true;
		// With its collider gone the square takes no further clicks or hits, and it then shrinks
		// linearly to zero scale over 1 second.
		Destroy (this.collider);
		
		iTweenHelper.ScaleTo(gameObject, 
			"scale", new Vector3(0, 0, 0), 
			"time",1f,
			"easetype", iTween.EaseType.linear);
	}
	
	public void ShowAim() {
		this.ShowAimAnimationCompleted ();
	}
	
	public void ShowAimAnimationCompleted () {
	
		Vector3 v = transform.position;
		// The fire button's target is 1.9 units above this square.
		v = new Vector3(v.x, v.y + 1.9f, v.z);
		
		GameObject fireButton = GameObjectCenter.FireButton;
		fireButton.active = true;
		fireButton.SendMessage ("EnableIt");
		
		//Só ocorre quando o saguão foi carregado pela primeira vez.
		if (fireButton.transform.position == Vector3.zero) {
			
			Vector3 v2 = this.transform.position;
			// The button starts at this square's x and z, 5 units below the camera's height, so
			// the bounce tween moves it from there to the target.
			v2 = new Vector3(v2.x, Camera.main.transform.position.y  - 5, v2.z);
			fireButton.transform.position = v2;
		}
		
		iTweenHelper.MoveTo(fireButton,
			"position", v,
			"time", 0.7f,
			"easetype", iTween.EaseType.bounce);		
	}
	
	public void HideAim () {
		this.renderer.sharedMaterial = SquareMaterial;

		// A square that has been hit is deactivated once the aim leaves it.
		if (this.m_isHit) {
			this.gameObject.active = false;
		}
	}
	
	/// <summary>
	/// Gets a value indicating whether is hit in specified square.
	/// </summary>
	public static bool GetIsHit (GameObject square) {
		return square.GetComponent<SquareScript> ().IsHit;
	}

	public static bool GetHasSmoke (GameObject square) {
		return square.GetComponent<SquareScript> ().HasSmoke;
	}

	/// <summary>
	/// Gets the nearest square from the specified square compared to specified other squares.
	/// </summary>
	public static SquareScript GetNearestFrom (GameObject from, IEnumerable<SquareScript> others) {
	
		SquareScript nearest = null;
		float nearestDistance = float.MaxValue;

		foreach (SquareScript other in others) {
		
			// The from square is skipped by instance ID. If others is empty or holds only that
			// square, null is returned.
			if (other.gameObject.GetInstanceID() != from.GetInstanceID()) {

				float distanceFrom = Vector3.Distance(other.transform.position, from.transform.position);

				// Strict less-than keeps the first of equal distances: with distances 2, 1, 1, the
				// second square is returned.
				if (distanceFrom < nearestDistance) {
					nearestDistance = distanceFrom;
					nearest = other;
				}
			}
		}

		return nearest;
	}	
}
