/*
 * On iPad, or in the editor when EditorAsIPad is set, widens both cameras by the same 1.125 factor
 * and moves the HUD camera and the bottom elements down. It runs once in Awake and changes the
 * values in place.
 */
using UnityEngine;

[AddComponentMenu("iBattleships/HUD/HUDResolutionController")]
public class HUDResolutionController : MonoBehaviour
{
    public Camera WorldCamera;
    public Camera HUDCamera;
    public bool EditorAsIPad = true;

    public GameObject[] BottomElements;
    public GameObject[] LeftElements;
    public GameObject[] RightElements;

    void Awake()
    {
        if ((SHDevice.IsIPad) || (Application.isEditor && this.EditorAsIPad)) {

            // Example: an orthographic size of 10 becomes 11.25, so 12.5% more HUD height is
            // visible.
            this.HUDCamera.orthographicSize *= 1.125f;
            this.HUDCamera.transform.SetPositionY(-0.8f);
            this.WorldCamera.fieldOfView *= 1.125f;

            foreach (GameObject bottomElement in this.BottomElements) {
                Vector3 currentPosition = bottomElement.transform.position;
                // Bottom elements drop 1.6 units, twice the HUD camera's 0.8 downward shift.
                currentPosition.y -= 1.6f;
                bottomElement.transform.position = currentPosition;
            }

            foreach (GameObject leftElement in this.LeftElements) {
                Vector3 currentPosition = leftElement.transform.position;
                leftElement.transform.position = currentPosition;
            }

            foreach (GameObject rightElement in this.RightElements) {
                Vector3 currentPosition = rightElement.transform.position;
                rightElement.transform.position = currentPosition;
            }
        }
    }
}
