/*
 * Pools bird objects built by GameObjectCenter.CreateBird, enabling and disabling them by toggling
 * the active state of their whole hierarchy. On each OnTurnChanged message, it takes a bird from
 * the "Bird" pool and sends it the Fly message.
 */
using UnityEngine;
using Skahal;

public class BirdPoolScript : PoolScript {
	
    #region Private methods
    private void OnTurnChanged()
    {
		PoolsManager.GetGameObject("Bird").SendMessage("Fly");
    }
    #endregion

    #region PoolScript abstract members implementation

    protected override GameObject CreateObject() {
        return GameObjectCenter.CreateBird();
	}

    protected override void DisableObject(GameObject goInPool) {
        goInPool.SetActiveRecursively(false);
    }

    protected override void EnableObject(GameObject goInPool) {
        goInPool.SetActiveRecursively(true);
    }

    protected override bool IsObjectEnabled(GameObject goInPool) {
        return goInPool.active;
    }
    #endregion
}
