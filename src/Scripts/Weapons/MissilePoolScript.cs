/*
 * Pools missiles built by GameObjectCenter.CreateMissile and toggles only the root's active flag.
 * Its static Fire helpers take a missile from the "Missile" pool and launch it through that
 * missile's MissileScript.
 */
using UnityEngine;
using Skahal;

public class MissilePoolScript : PoolScript {
    #region Public static methods

    public static void Fire(Vector3 from, Vector3 target, bool withTrail) {
        GameObject go = PoolsManager.GetGameObject("Missile");
        go.GetComponent<MissileScript>().Fire(from, target, withTrail);
    }

    /// <summary>
    /// Shorthand for Fire with a trail always enabled.
    /// </summary>
    public static void Fire(Vector3 from, Vector3 target) {
        Fire(from, target, true);
    }

    #endregion

    #region PoolScript abstract members implementation

    protected override GameObject CreateObject() {
        return GameObjectCenter.CreateMissile();
	}

    /// <summary>
    /// Unlike the bird and explosion pools, only the root object is switched here, not its
    /// children.
    /// </summary>
    protected override void DisableObject(GameObject goInPool) {
        goInPool.active = false;
    }

    protected override void EnableObject(GameObject goInPool) {
        goInPool.active = true;
    }

    protected override bool IsObjectEnabled(GameObject goInPool) {
        return goInPool.active;
    }
    #endregion
}
