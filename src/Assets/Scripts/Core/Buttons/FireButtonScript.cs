/*
 * Fires when the player touches the button object and then hides it; pausing hides the button and
 * resuming shows it again, but only while a square is highlighted.
 */
using UnityEngine;

/// <summary>
/// Fire button script.
/// </summary>
public class FireButtonScript : MonoBehaviour
{
	/// <summary>
	/// The instance.
	/// </summary>
	public static FireButtonScript Instance;

	void Start()
	{
		Instance = this;
		Messenger.Register(this.gameObject, "OnPaused", "OnResumed");
	}

	void Update () 
	{
		if (SHInput.GetMouseButton(0))
	    {
			var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// RaycastAll returns every collider under the pointer, so the button is found even
			// behind other objects.
			var hits = Physics.RaycastAll(ray);

			if(SHRaycastHit.ContainsTag(hits, "FireButton"))
			{
				PlayerScript.Instance.Fire();
				DisableIt();
			}
		}
	}
	
	void OnPaused()
	{
		if(BoardScript.HighlightSquare != null)
			DisableIt();
	}

	void OnResumed()
	{
		if(BoardScript.HighlightSquare != null)
			EnableIt();
	}

	void EnableIt()
	{
		gameObject.SetActiveRecursively(true);
		gameObject.SendMessage("Show");
	}

	public void DisableIt()
	{
		gameObject.SendMessage("Hide");
		transform.position = Vector3.zero;
		gameObject.SetActiveRecursively(false);
	}
}
