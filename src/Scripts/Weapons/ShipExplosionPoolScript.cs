/*
 * Pools ship explosions made at the origin, toggling whole hierarchies. Each enable also sends the
 * Explode message, so every reuse replays the explosion.
 */
using UnityEngine;
using Skahal;

public class ShipExplosionPoolScript : PoolScript {
    #region PoolScript abstract members implementation

    protected override GameObject CreateObject() {
        return GameObjectCenter.CreateShipExplosion(Vector3.zero);
	}

    protected override void DisableObject(GameObject goInPool) {
        goInPool.SetActiveRecursively(false);
    }

    protected override void EnableObject(GameObject goInPool) {
        goInPool.SetActiveRecursively(true);
        goInPool.SendMessage("Explode");
    }

    protected override bool IsObjectEnabled(GameObject goInPool) {
        return goInPool.active;
    }
    #endregion
    

}
