/*
 * Central factory for the game's scene objects. All prefabs are loaded from Resources once, in the
 * static field initializers, when the class is first touched. Each Create method instantiates one
 * prefab, most at the given position with no rotation. CreateShip and CreateSquare also adjust the
 * new object. FireButton and Arrow are lazily created single instances that are reused on later
 * calls.
 */
using System;
using UnityEngine;

[AddComponentMenu("iBattleships/Game objects/GameObjectCenter")]
public static class GameObjectCenter {

    #region Fields

    /// <summary>
    /// Cached fire-button instance returned by FireButton; null until the first access.
    /// </summary>
    private static GameObject s_fireButtonGO;

    /// <summary>
    /// Cached arrow instance returned by Arrow; null until the first access.
    /// </summary>
    private static GameObject s_arrowGO;

    /// <summary>
    /// Static initializers run before the first use of the class. A missing resource leaves its
    /// field null, and the matching Create call then has nothing to instantiate.
    /// </summary>
    private static UnityEngine.Object s_submarinePrefab = Resources.Load("SubmarinePrefab");
    private static UnityEngine.Object s_destroyerPrefab = Resources.Load("DestroyerPrefab");
    private static UnityEngine.Object s_cruiserPrefab = Resources.Load("CruiserPrefab");
    private static UnityEngine.Object s_battleshipPrefab = Resources.Load("BattleshipPrefab");
    private static UnityEngine.Object s_shipExplosionPrefab = Resources.Load("ShipExplosionPrefab");
    private static UnityEngine.Object s_shipSmokePrefab = Resources.Load("ShipSmokePrefab");
    private static UnityEngine.Object s_squarePrefab = Resources.Load("SquarePrefab");
    private static UnityEngine.Object s_missilePrefab = Resources.Load("MissilePrefab");
    private static UnityEngine.Object s_boardPrefab = Resources.Load("BoardPrefab");
    private static UnityEngine.Object s_NPCPrefab = Resources.Load("NPCPrefab");
    private static UnityEngine.Object s_HUDShipIconPrefab = Resources.Load("HUDShipIconPrefab");
    private static UnityEngine.Object s_waterSplashPrefab = Resources.Load("WaterSplashPrefab");
    private static UnityEngine.Object s_birdPrefab = Resources.Load("BirdPrefab");
    /// <summary>
    /// The force field is loaded from the resource named "ForceField2Prefab".
    /// </summary>
    private static UnityEngine.Object s_forceFieldPrefab = Resources.Load("ForceField2Prefab");
    private static UnityEngine.Object s_ghostShipPrefab = Resources.Load("GhostShipPrefab");
    private static UnityEngine.Object s_shipWaterSplashPrefab = Resources.Load("ShipWaterSplashPrefab");
    private static UnityEngine.Object s_fireButtonPrefab = Resources.Load("FireButtonPrefab");
    private static UnityEngine.Object s_arrowPrefab = Resources.Load("ArrowPrefab");

    #endregion

    #region Public static methods

    /// <summary>
    /// Picks the prefab for the model and lifts the spawn point by a per-model height, so hulls of
    /// different sizes sit correctly. For example, a Submarine requested at y=0 spawns at y=0.25.
    /// Destroyer and Cruiser are raised by 0.7 and GhostShip by 1. Battleship, and any other model,
    /// uses the battleship prefab with no lift.
    /// </summary>
    public static GameObject CreateShip (ShipModel model, Vector3 position) {
    	UnityEngine.Object prefab;
        switch(model){
            case ShipModel.Submarine:
				prefab = s_submarinePrefab;
                // The position is a struct copy, so this lift affects only the spawn call, not the
                // caller's vector.
                position.y += 0.25f;
                break;
            case ShipModel.Destroyer:
                prefab = s_destroyerPrefab;
                position.y += 0.7f;
                break;
            case ShipModel.GhostShip:
                prefab = s_ghostShipPrefab;
                position.y += 1f;
                break;
            case ShipModel.Cruiser:
               	position.y += 0.7f;
			    prefab = s_cruiserPrefab;
                break;
            default:
                prefab = s_battleshipPrefab;
                break;
        }

		GameObject go = (GameObject)GameObject.Instantiate(prefab, position, Quaternion.identity);
	    // Tells the new instance's scripts which model it represents. This matters because the
	    // battleship prefab also serves every unmatched model.
	    go.SendMessage("SetModel", model);
        // The component is added by its type name string, so the type is resolved at runtime.
        go.AddComponent("MeshShowHideScript");
		return go;
	}

	public static GameObject CreateShipExplosion (Vector3 position) {
		return (GameObject)GameObject.Instantiate(s_shipExplosionPrefab, position, Quaternion.identity);
	}

	public static GameObject CreateShipSmoke (Vector3 position) {
		return (GameObject)GameObject.Instantiate(s_shipSmokePrefab, position, Quaternion.identity);
	}

	public static GameObject CreateSquare (Vector3 position) {
		GameObject go = (GameObject)GameObject.Instantiate(s_squarePrefab, position, new Quaternion(0,0,0,0));
		go.transform.Rotate(new Vector3(270,180,0));
		// Scales the square on X and Y only; Z stays at 1.
		float scale = 6.75f;
		go.transform.localScale = new Vector3(scale, scale, 1);
		return go;
	}

    /// <summary>
    /// The missile spawns at the origin. MissileScript.Fire moves it to the launch point when it is
    /// fired.
    /// </summary>
    public static GameObject CreateMissile () {
        return (GameObject)GameObject.Instantiate(s_missilePrefab, Vector3.zero, Quaternion.identity);
    }

    public static GameObject CreateBoard (Vector3 position) {
        return (GameObject)GameObject.Instantiate(s_boardPrefab, position, Quaternion.identity);
    }

    public static GameObject CreateNPC () {
        return (GameObject)GameObject.Instantiate(s_NPCPrefab, Vector3.zero, Quaternion.identity);
    }

    public static GameObject CreateHUDShipIcon () {
        return (GameObject)GameObject.Instantiate(s_HUDShipIconPrefab, Vector3.zero, Quaternion.identity);
    }

    public static GameObject CreateWaterSplash (Vector3 position) {
        return (GameObject)GameObject.Instantiate(s_waterSplashPrefab, position, Quaternion.identity);
    }

    public static GameObject CreateBird () {
	    return (GameObject)GameObject.Instantiate(s_birdPrefab, Vector3.zero, Quaternion.identity);
    }


    public static GameObject CreateForceField(Vector3 position) {
        return (GameObject)GameObject.Instantiate(s_forceFieldPrefab, position, Quaternion.identity);
    }

	public static GameObject CreateShipWaterSplash (Vector3 position) {
        return (GameObject)GameObject.Instantiate(s_shipWaterSplashPrefab, position, Quaternion.identity);
	}
    #endregion

    #region Public static properties

    /// <summary>
    /// Creates the fire button on first access. Unity's overloaded == also reports a destroyed
    /// object as null, so a destroyed button is recreated on the next access.
    /// </summary>
    public static GameObject FireButton {
        get {
            if (s_fireButtonGO == null) {
	            s_fireButtonGO = (GameObject)GameObject.Instantiate(s_fireButtonPrefab, Vector3.zero, Quaternion.identity);
            }
            return s_fireButtonGO;
        }
    }

    /// <summary>
    /// Same lazy pattern as FireButton: one shared arrow, rebuilt only after it is gone.
    /// </summary>
    public static GameObject Arrow {
        get {
            if (s_arrowGO == null) {
	            s_arrowGO = (GameObject)GameObject.Instantiate(s_arrowPrefab, Vector3.zero, Quaternion.identity);
            }
            return s_arrowGO;
        }
    }
    #endregion
}
