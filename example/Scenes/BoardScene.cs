// BoardScene: the battle. The boards, fleets and NPC are made at run time by SpawnScript from the prefabs.
using System;
using UnityEngine;

public static partial class Scenes
{
	#region Fields

	/// <summary>
	/// Two things are built from this list: BonusBar makes one button per entry, and
	/// Prefabs.Register makes one "&lt;TypeName&gt;Icon" texture per entry. Adding a type here
	/// therefore adds both the button and its icon asset, and the order of the list sets the order
	/// of the buttons.
	/// </summary>
	internal static readonly Type[] BonusTypes = {
		typeof(CrossFireBonus), typeof(DoubleDamageBonus), typeof(ForceFieldBonus), typeof(FullDamageBonus), typeof(GhostShipBonus),
		typeof(HorizontalBomberBonus), typeof(MultiFireBonus), typeof(RadarBonus), typeof(TeleguidedBonus), typeof(VerticalBomberBonus)
	};

	private static readonly Type[] s_poolTypes = {
		typeof(MissilePoolScript), typeof(BirdPoolScript), typeof(ShipExplosionPoolScript),
		typeof(ShipSmokePoolScript), typeof(ShipWaterSplashPoolScript), typeof(WaterSplashPoolScript)
	};

	#endregion

	private static void BoardScene ()
	{
		UIPanel[] hidden;
		// The order of these calls matters. BoardHud needs the world camera and the combat panel's
		// transform. BoardAmbient finds "HUD" by name, so it must run after BoardHud.
		Camera worldCamera = BoardWorld ();
		UIPanel combatPanel = BoardMenus (out hidden);
		BoardHud (worldCamera, combatPanel.transform);
		BoardAmbient ();

		// The returned panels are switched off only after every child has been added, so
		// SetActiveRecursively also reaches the buttons that BoardHud parents under the combat
		// panel.
		foreach (UIPanel panel in hidden) {
			panel.gameObject.SetActiveRecursively (false);
		}
	}

	#region World

	// The camera, the sea, the sky, and the objects that run the battle.
	private static Camera BoardWorld ()
	{
		Camera camera = New<Camera> ("Main Camera", null);
		camera.tag = "MainCamera";
		// The camera looks over the server board's x coordinate from a height of 45.
		camera.transform.position = new Vector3 (Config.ServerBoardPosition.x, 45, 0);
		camera.gameObject.AddComponent<AudioListener> ();
		camera.gameObject.AddComponent<CameraScript> ();

		GameObject enviroment = New ("Enviroment", null, typeof(DayNightControllerScript), typeof(DayNightScript));
		GameObject water = New ("Water", enviroment.transform, typeof(MeshFilter), typeof(MeshRenderer), typeof(BoxCollider), typeof(WaterController));
		water.tag = "Water";
		water.layer = LayerMask.NameToLayer ("Water");
		water.transform.position = new Vector3 (0, -3, 0);
		// The collider covers a 600 by 300 area of sea, so missiles that land beside the boards
		// still hit something.
		water.GetComponent<BoxCollider> ().size = new Vector3 (600, 1, 300);
		water.GetComponent<MeshFilter> ().sharedMesh = new Mesh { name = "Water" };
		water.renderer.sharedMaterial = Prefabs.Material ("water-material");
		GameObject clouds = New ("Clouds", enviroment.transform, typeof(ParticleEmitter), typeof(CloudsScript));
		clouds.transform.position = new Vector3 (0, 30, 0);
		Listen (clouds, "OnMissileHitSomething");
		DayNightControllerScript dayNight = enviroment.GetComponent<DayNightControllerScript> ();
		dayNight.DayObjects = new[] { New ("Sun", enviroment.transform, typeof(Light)) };
		dayNight.NightObjects = new[] { New ("Moon", enviroment.transform, typeof(Light)) };

		New ("Quality", null, typeof(SHGameObjectsQualityController), typeof(GameObjectsQualityController));
		New ("Spawn", null, typeof(SpawnScript));
		New ("CombatInfo", null, typeof(CombatInfoScript));
		GameObject player = New ("Player", null, typeof(AudioSource), typeof(PlayerScript));
		player.audio.playOnAwake = false;
		player.GetComponent<PlayerScript> ().AimSound = Prefabs.Clip ("Aim");
		Listen (player, "OnEnemyIsReady", "OnEnemyPlayed", "OnShipSank", "OnMissileHitSomething");

		Transform pools = New ("Pools", null).transform;

		foreach (Type pool in s_poolTypes) {
			// For example, ShipSmokePoolScript yields an object named "ShipSmoke" that carries
			// that pool script.
			New (pool.Name.Replace ("PoolScript", ""), pools, pool);
		}

		// This needs BirdPoolScript in s_poolTypes. Otherwise Find returns null and the
		// .gameObject access throws.
		Listen (pools.Find ("Bird").gameObject, "OnTurnChanged");
		return camera;
	}

	#endregion

	#region Helpers

	// A MessageReceiverScript registering its object for the Messenger names that the object's scripts answer.
	internal static MessageReceiverScript Listen (GameObject go, params string[] messages)
	{
		// The receiver is added to the object itself. It is returned so that callers can change
		// its message list later.
		MessageReceiverScript receiver = go.AddComponent<MessageReceiverScript> ();
		receiver.Messages = messages;
		return receiver;
	}

	#endregion
}
