/*
 * Drives a ship's child tower light. At start the light is kept only in the editor, outside the
 * board scene, or on best-quality devices; otherwise it is destroyed. A kept light registers for
 * day and night messages, turning off by day and on by night. OnShipSank switches it off for good
 * by dropping the reference that ChangeLight checks.
 */
using UnityEngine;
using iBattleships.Versioning;

[AddComponentMenu("iBattleships/Game objects/ShipTowerLightController")]
public class ShipTowerLightController : MonoBehaviour {

	private GameObject m_towerLight;
	private FlashingLightScript m_flashingLight;
	
	private void Awake () {
		// FindChild returns null when there is no TowerLight child, and reading .gameObject then
		// throws.
		m_towerLight = transform.FindChild("TowerLight").gameObject;
		m_flashingLight = m_towerLight.GetComponent<FlashingLightScript>();
	}
	
	// Use this for initialization
	void Start () {
		
		bool showTowerLight = Application.isEditor || LevelLoaderScript.IsBoardScene() == false || 
			SHGameObjectsQualityController.Instance.IsCurrentDeviceBestQuality;

		if (showTowerLight) {
			
			Messenger.Register (this.gameObject, new string[2]{"OnDayStarted", "OnNightStarted"});
		
			// Only switches off if it is already day at start; otherwise the light keeps its
			// prefab state until a message arrives.
			if (DayNightControllerScript.Instance != null && DayNightControllerScript.Instance.IsDay) { 
				ChangeLight(false);
			}
		}
		else {
			// After destroying it, the reference is cleared so ChangeLight skips every later call.
			Destroy(this.m_towerLight);
			m_towerLight = null;
		}
	}

	private void OnDayStarted () {
	
		ChangeLight(false);
	}
	
	private void OnNightStarted () {
	
		Show ();
	}
	
	private void Show() {
		ChangeLight(true);
	}
	
	private void OnShipSank () {
		Hide();
	}
	
	private void Hide () {
		ChangeLight(false);
		// Cleared after switching off, so a later OnNightStarted cannot turn it back on.
		m_towerLight = null;
	}
	
	private void ChangeLight (bool enable) {
	
		if (m_towerLight != null) {
		
			// Toggles the light's whole hierarchy, then its flashing script and Light component.
			m_towerLight.SetActiveRecursively (enable);
			m_flashingLight.enabled = enable;
			m_towerLight.light.enabled = enable;
		}
	}
}
