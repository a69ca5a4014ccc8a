/*
 * Publishes an alpha rising from 0 to 1 over 2 seconds in CurrentColorAlpha for other code to
 * read.
 */
using UnityEngine;

public class HUDHelper : MonoBehaviour {
    
    public static float CurrentColorAlpha;
    static GameObject s_gameObject;

    void Start() {
        s_gameObject = this.gameObject;
    }

    /// <summary>
    /// Must run after an instance's Start has set s_gameObject, the tween target.
    /// </summary>
    public static void StartAnimation() {
        
        iTweenHelper.ValueTo(s_gameObject, new object[] {
            "from", 0f,
            "to", 1f,
            "time", 2f,
            "onupdate", "OnUpdateAlpha"
        });
    }

    void OnUpdateAlpha(float current) {
        CurrentColorAlpha = current;
    }

}
