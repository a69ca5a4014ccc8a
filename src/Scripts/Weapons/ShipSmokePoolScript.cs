/*
 * Pools ship smoke objects for PoolScript, each created at the origin. A pooled object counts as
 * enabled while its particle emitter is emitting, so disabling it stops new particles but leaves
 * it active.
 */
using UnityEngine;

public class ShipSmokePoolScript : PoolScript {
    #region PoolScript abstract members implementation

    protected override GameObject CreateObject() {
        return GameObjectCenter.CreateShipSmoke(Vector3.zero);
	}

    protected override void DisableObject(GameObject goInPool) {
        goInPool.particleEmitter.emit = false;
    }

    protected override void EnableObject(GameObject goInPool) {
        goInPool.particleEmitter.emit = true;
    }

    protected override bool IsObjectEnabled(GameObject goInPool) {
        return goInPool.particleEmitter.emit;
    }
    #endregion
}
