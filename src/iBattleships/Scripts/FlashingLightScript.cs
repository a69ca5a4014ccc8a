/*
 * Toggles the attached Light every Interval seconds, carrying leftover time over; each enable
 * restarts the count.
 */
using UnityEngine;

[AddComponentMenu("iBattleships/Game objects/FlashingLightScript")]
[RequireComponent(typeof(Light))]
public class FlashingLightScript : MonoBehaviour {

	public float Interval = 0.5f;

	private float m_elapsed;

	private void OnEnable () {
		m_elapsed = 0;
	}

	private void Update () {
		m_elapsed += Time.deltaTime;

		if (m_elapsed >= Interval) {
			m_elapsed -= Interval;
			light.enabled = !light.enabled;
		}
	}
}
