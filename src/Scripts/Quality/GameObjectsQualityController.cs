/*
 * Sets up the shared SHGameObjectsQualityController on Awake from the current game version's
 * quality manager. On board scenes it copies the best and good device-generation lists; in other
 * scenes the controller's lists are left as they were.
 */
using UnityEngine;
using Skahal;
using Skahal.Logging;
using iBattleships.Versioning;

[AddComponentMenu("iBattleships/Quality/GameObjectsQualityController")]
public class GameObjectsQualityController : MonoBehaviour {

    #region Unity methods

    void Awake () {
        SHLog.Debug("GameObjectsQualityController: initializing ...");

        SHGameObjectsQualityController control = SHGameObjectsQualityController.Instance;
        IGameVersionQualityManager qm = GameVersionProvider.QualityManager;
        
        if (LevelLoaderScript.IsBoardScene()) {
            //Enables graphics in good and best quality devices
		    control.BestQualityDevices = qm.BestQualityDevices;
		    control.GoodQualityDevices = qm.GoodQualityDevices;
        }

        // This check runs after the board-scene copy, so the empty lists set here replace any
        // lists copied above, in any scene.
        if (!GameVersionProvider.QualityManager.SupportsHighDefinitionsFeatures) {
            SHLog.Debug("GameObjectsQualityController: current version does not supports high definitions features.");
            control.GoodQualityDevices = new SHDeviceGeneration[] {};
            control.BestQualityDevices = new SHDeviceGeneration[] {};
        }
    }
    #endregion
}
