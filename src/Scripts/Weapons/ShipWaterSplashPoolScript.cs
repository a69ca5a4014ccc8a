/*
 * Pools ship water splash objects for PoolScript, each created at the origin. Each object is
 * enabled, disabled and checked through its GameObject active flag.
 */
using UnityEngine;

public class ShipWaterSplashPoolScript : PoolScript {

    #region PoolScript abstract members implementation

    protected override GameObject CreateObject()
    {
        return GameObjectCenter.CreateShipWaterSplash(Vector3.zero);
    }

    protected override void DisableObject(GameObject goInPool)
    {
        goInPool.active = false;
    }

    protected override void EnableObject(GameObject goInPool)
    {
        goInPool.active = true;
    }

    protected override bool IsObjectEnabled(GameObject goInPool)
    {
        return goInPool.active;
    }
    #endregion
}
