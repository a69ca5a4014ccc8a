/*
 * Pools water splashes by switching particle emission rather than active state. A splash counts as
 * enabled while IsEmittingAnyParticle reports true, so the pool treats it as in use until then.
 */
using UnityEngine;
using Skahal.ParticleSystems;

public class WaterSplashPoolScript : PoolScript {
    #region PoolScript abstract members implementation

    protected override GameObject CreateObject() {
        return GameObjectCenter.CreateWaterSplash(Vector3.zero);
	}

    protected override void DisableObject(GameObject goInPool) {
        goInPool.SetEmitRecursively(false);
    }

    protected override void EnableObject(GameObject goInPool) {
        goInPool.SetEmitRecursively(true);
    }

    protected override bool IsObjectEnabled(GameObject goInPool) {
        return goInPool.IsEmittingAnyParticle();
    }
    #endregion
}
