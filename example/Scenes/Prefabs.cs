// The prefabs and assets that Resources.Load names.
using System;
using UnityEngine;

public static partial class Prefabs
{
	#region Registration

	public static void Register ()
	{
		// Each name is paired with a builder. The name must match what the game passes to
		// Resources.Load, as MenuShip does with model + "Prefab".
		Asset ("SubmarinePrefab", Submarine);
		Asset ("DestroyerPrefab", Destroyer);
		Asset ("CruiserPrefab", Cruiser);
		Asset ("BattleshipPrefab", Battleship);
		Asset ("GhostShipPrefab", GhostShip);
		Asset ("SquarePrefab", Square);
		Asset ("BoardPrefab", Board);
		Asset ("NPCPrefab", Npc);
		Asset ("MissilePrefab", Missile);
		Asset ("ForceField2Prefab", ForceField);
		Asset ("FireButtonPrefab", FireButton);
		// Zero children puts one emitter on the root, with emission off.
		Asset ("ShipSmokePrefab", () => Emitters ("ShipSmokePrefab", 0, false));
		Asset ("WaterSplashPrefab", () => OneShot (Emitters ("WaterSplashPrefab", 2, false)));
		Asset ("ShipWaterSplashPrefab", () => OneShot (Emitters ("ShipWaterSplashPrefab", 2, true)));
		// The explosion also carries a light, an audio source and its own script. Emitters turns
		// off that audio source's playOnAwake.
		Asset ("ShipExplosionPrefab", () => OneShot (Emitters ("ShipExplosionPrefab", 2, true, typeof(Light), typeof(AudioSource), typeof(ShipExplosionScript))));
		Asset ("BirdPrefab", Bird);
		Asset ("HUDShipIconPrefab", () => Model ("HUDShipIconPrefab", null, Material ("hud-ship-icon-material")));
		Asset ("ArrowPrefab", () => Model ("ArrowPrefab", null, Material ("arrow-material")));

		foreach (string name in new[] { "SquareMaterial", "RadarHighlightSquareMaterial" }) {
			Asset (name, () => Material (name));
		}

		foreach (string name in new[] { "34200__sampleuser1__bamf", "14570__sampleuser2__Ghost_Fx_smallest", "42796_sampleuser3_Sonar_Ping" }) {
			Asset (name, () => Clip (name));
		}

		// This gives names such as "RadarBonusIcon", one per entry in Scenes.BonusTypes.
		foreach (Type bonus in Scenes.BonusTypes) {
			Asset (bonus.Name + "Icon", () => Texture (bonus.Name + "Icon"));
		}

		Asset ("ButtonBack", () => Texture ("ButtonBack"));
		Asset ("MenuGUISkin", () => new GUISkin { name = "MenuGUISkin" });
	}

	/// <summary>
	/// This forwards every registration to EngineHost under the given name.
	/// </summary>
	private static void Asset (string name, Func<UnityEngine.Object> build)
	{
		EngineHost.RegisterAsset (name, build);
	}

	#endregion

	#region Blank assets

	public static Material Material (string name)
	{
		// Every material from this method uses the "Mobile/VertexLit" shader and differs from the
		// others only by name.
		return new Material (Shader.Find ("Mobile/VertexLit")) { name = name };
	}

	public static AudioClip Clip (string name)
	{
		// Each clip is an empty clip with a length of one second.
		return new AudioClip { name = name, length = 1f };
	}

	public static AudioClip[] Clips (string name)
	{
		// Two clips are made by suffixing 1 and 2, so "Explosion" yields "Explosion1" and
		// "Explosion2".
		return new[] { Clip (name + "1"), Clip (name + "2") };
	}

	public static Texture2D Texture (string name)
	{
		// Every texture is a blank 64×64 image named as asked.
		return new Texture2D (64, 64) { name = name };
	}

	#endregion

	#region Ships

	private static GameObject Submarine ()
	{
		// The collider is 3 wide, 1 high and 6 long, centred 2 units up. The other ship classes
		// lengthen it to 14, 21 and 28.
		GameObject ship = Ship ("SubmarinePrefab", new Vector3 (0, 2, 0), new Vector3 (3, 1, 6), true, typeof(SubmarineScript));
		Part (ship, "Body", new Vector3 (0, 0.75f, 0.6f), new Vector3 (270, 0, 0), "submarine-Body__Submarine_Body_png");
		// The periscope uses the same body material as the hull.
		Part (ship, "Periscope", new Vector3 (0, 0.75f, 0.6f), new Vector3 (270, 0, 0), "submarine-Body__Submarine_Body_png");
		Propeller (ship);
		return ship;
	}

	private static GameObject Destroyer ()
	{
		GameObject ship = Ship ("DestroyerPrefab", new Vector3 (0, 1.5f, 0), new Vector3 (7, 1, 14), true, typeof(ShipScript), typeof(ShipCannonsScript), typeof(ShipTowerLightController));
		Cannons (ship);
		Part (ship, "CannonSmall", new Vector3 (0, 2.84f, 1.12f), new Vector3 (270, 0, 0), "destroyer-material");
		Part (ship, "CannonBig", new Vector3 (0, 2.24f, 4.02f), new Vector3 (270, 0, 0), "destroyer-material");
		Part (ship, "DestroyerBody", new Vector3 (0, 0.41f, -0.95f), new Vector3 (270, 0, 0), "destroyer-material");
		TowerLight (ship, new Vector3 (0, 5, -1));
		return ship;
	}

	private static GameObject Cruiser ()
	{
		GameObject ship = Ship ("CruiserPrefab", new Vector3 (0, 1.5f, 0), new Vector3 (7, 1, 21), true, typeof(CruiserScript), typeof(ShipTowerLightController));
		Cannons (ship);
		Part (ship, "CannonSmall1", new Vector3 (1.2f, 2.04f, -5.5f), new Vector3 (270, 14.79f, 0), "cruiser-material__cruisertexture_png");
		Part (ship, "CannonSmall2", new Vector3 (-1.08f, 2.04f, -5.5f), new Vector3 (270, 14.79f, 0), "cruiser-material__cruisertexture_png");
		Part (ship, "CannonBig", new Vector3 (-0.02f, 2.88f, 7.11f), new Vector3 (270, 195.00003f, 0), "cruiser-material__cruisertexture_png");
		Part (ship, "ShipBody", new Vector3 (0, 1.9f, 7.18f), new Vector3 (270, 0, 0), "cruiser-material__cruisertexture_png");
		TowerLight (ship, new Vector3 (0, 6, 0));
		return ship;
	}

	private static GameObject Battleship ()
	{
		GameObject ship = Ship ("BattleshipPrefab", new Vector3 (0, 3, 0), new Vector3 (7, 1, 28), true, typeof(ShipScript), typeof(ShipAntennaScript), typeof(ShipTowerLightController));
		Part (ship, "carrier_body", new Vector3 (1.11f, 0, -2.35f), new Vector3 (270, 0, 0), "aircraftcarrier-material");
		Part (ship, "Antenna", new Vector3 (2.5f, 7, -2), new Vector3 (270, 0, 0), "aircraftcarrier-material");
		// The airplanes group sits at a large offset and uses CombineChildren. Its three F14
		// children are added next.
		GameObject airplanes = Part (ship, "Airplanes", new Vector3 (1386.2f, 74.9f, 1659.5f), Vector3.zero, "f14texture");
		airplanes.AddComponent<CombineChildren> ().generateTriangleStrips = true;

		for (int i = 1; i <= 3; i++) {
			// This places the planes 4, 8 and 12 units along z, each tagged "F14".
			Part (airplanes, "F14_" + i, new Vector3 (0, 0, i * 4), Vector3.zero, "f14texture").tag = "F14";
		}

		TowerLight (ship, new Vector3 (2.5f, 6, 0));
		return ship;
	}

	private static GameObject GhostShip ()
	{
		// A two-square ship like the destroyer, with its tower light: the receiver of the OnShipSank that a ship sends itself when sunk.
		GameObject ship = Ship ("GhostShipPrefab", new Vector3 (0, 1.5f, 0), new Vector3 (7, 1, 14), false, typeof(ShipScript), typeof(ShipTowerLightController));
		Part (ship, "GhostShipBody", new Vector3 (0, 0.41f, -0.95f), new Vector3 (270, 0, 0), "ghostship-material");
		TowerLight (ship, new Vector3 (0, 5, -1));
		return ship;
	}

	// A ship root as the prefab tests give it; ShipScript's Reset (or its ship script's) adds the tag, collider and audio source.
	private static GameObject Ship (string name, Vector3 center, Vector3 size, bool isReal, params Type[] scripts)
	{
		GameObject ship = Scenes.New (name, null, scripts);
		ship.layer = LayerMask.NameToLayer ("Ships");
		// These lookups need the scripts passed in to provide a ShipScript and a BoxCollider.
		// GetComponent adds neither, so a missing one gives null here.
		ShipScript shipScript = ship.GetComponent<ShipScript> ();
		shipScript.IsReal = isReal;
		shipScript.SinkingSound = Clip ("ShipSplash");
		BoxCollider box = ship.GetComponent<BoxCollider> ();
		box.center = center;
		box.size = size;
		return ship;
	}

	private static void Cannons (GameObject ship)
	{
		ShipCannonsScript cannons = ship.GetComponent<ShipCannonsScript> ();
		// Both cannon groups get the same rotation target, -60 on y.
		cannons.BigCannonRotationToY = -60;
		cannons.SmallCannonRotationToY = -60;
	}

	private static void TowerLight (GameObject ship, Vector3 position)
	{
		// The light is a child of the ship, placed in the ship's local space.
		GameObject light = Scenes.New ("TowerLight", ship.transform, typeof(Light), typeof(FlashingLightScript));
		light.transform.localPosition = position;
	}

	// A child with a mesh and one material, on the parent's layer.
	private static GameObject Part (GameObject parent, string name, Vector3 position, Vector3 rotation, string material)
	{
		GameObject part = Model (name, parent.transform, Material (material));
		// The part takes its parent's layer when created, so ship parts land on "Ships". The F14
		// children inherit it through the airplanes group.
		part.layer = parent.layer;
		part.transform.localPosition = position;
		part.transform.localRotation = Quaternion.Euler (rotation);
		return part;
	}

	private static GameObject Model (string name, Transform parent, Material material)
	{
		GameObject go = Scenes.New (name, parent, typeof(MeshFilter), typeof(MeshRenderer));
		// Each model gets its own empty mesh, named after the object.
		go.GetComponent<MeshFilter> ().sharedMesh = new Mesh { name = name };
		go.renderer.sharedMaterial = material;
		return go;
	}

	#endregion

	#region Board pieces

	private static GameObject Square ()
	{
		// The material comes from the "SquareMaterial" asset registered in Register, not from
		// Material directly.
		GameObject square = Model ("SquarePrefab", null, (Material)Resources.Load ("SquareMaterial"));
		// The collider is a thin 1×1 plate, 0.1 deep.
		square.AddComponent<BoxCollider> ().size = new Vector3 (1, 1, 0.1f);
		square.AddComponent<SquareScript> ();
		square.tag = "Square";
		square.layer = LayerMask.NameToLayer ("Squares");
		Scenes.Listen (square, "OnBonusDeployed");
		return square;
	}

	private static GameObject Board ()
	{
		BoardScript board = Scenes.New<BoardScript> ("BoardPrefab", null);
		board.DeployingShipSquareMaterial = Material ("DeployingShipSquareMaterial");
		board.LockedSquareMaterial = Material ("LockedSquareMaterial");
		board.FreeSquareMaterial = Material ("FreeSquareMaterial");
		// "Squares" and "Armada" start as empty containers under the board.
		Scenes.New ("Squares", board.transform);
		Scenes.New ("Armada", board.transform);
		Scenes.Listen (board.gameObject, "OnShipSank", "OnTurnChanged");
		return board.gameObject;
	}

	private static GameObject Npc ()
	{
		GameObject npc = Scenes.New ("NPCPrefab", null, typeof(NPCScript));
		// The NPC listens to the hit, sink, turn and missile messages.
		Scenes.Listen (npc, "OnSquareHit", "OnShipHit", "OnShipSank", "OnTurnChanged", "OnMissileHitSomething");
		return npc;
	}

	#endregion

	#region Weapons and effects

	private static GameObject Missile ()
	{
		MissileScript missile = Scenes.New<MissileScript> ("MissilePrefab", null);
		// Missiles fly on their own layer, which the project's physics settings keep from touching itself: missiles fired
		// together (a bonus's) would otherwise hit one another, and each such touch ends the turn (OnMissileHitSomething).
		missile.gameObject.layer = LayerMask.NameToLayer ("Missiles");
		// Physics.IgnoreLayerCollision is a global setting for that layer pair, so calling it here
		// covers every object on the Missiles layer.
		Physics.IgnoreLayerCollision (missile.gameObject.layer, missile.gameObject.layer);
		// The missile is a trigger with a kinematic rigidbody and no gravity, so it moves only by
		// script and reports touches without a physical response.
		missile.GetComponent<SphereCollider> ().isTrigger = true;
		missile.rigidbody.useGravity = false;
		missile.rigidbody.isKinematic = true;
		missile.audio.playOnAwake = false;
		missile.WaterSplashSounds = Clips ("WaterSplash");
		missile.ExplosionSounds = Clips ("Explosion");
		missile.LaunchSounds = Clips ("Launch");
		missile.ShootingSounds = Clips ("Shooting");
		// The trail starts with emission off.
		Scenes.New ("Trail", missile.transform, typeof(ParticleEmitter)).particleEmitter.emit = false;
		Model ("Projectile", missile.transform, Material ("missile-material"));
		return missile.gameObject;
	}

	private static GameObject ForceField ()
	{
		GameObject field = Scenes.New ("ForceField2Prefab", null, typeof(AudioSource), typeof(SphereCollider), typeof(ForceFieldScript));
		field.tag = "ForceField";
		field.audio.playOnAwake = false;
		SphereCollider sphere = field.GetComponent<SphereCollider> ();
		sphere.isTrigger = true;
		// The trigger sphere has a radius of 4 units around the field's root.
		sphere.radius = 4;
		ForceFieldScript script = field.GetComponent<ForceFieldScript> ();
		script.ActivateSound = Clip ("ForceFieldActivate");
		script.HitSound = Clip ("ForceFieldHit");
		Scenes.New ("Field", field.transform, typeof(ParticleEmitter));
		return field;
	}

	private static GameObject FireButton ()
	{
		GameObject button = Model ("FireButtonPrefab", null, Material ("fire-button-material"));
		// The fire button's collider is 4×4 with a height of 1.
		button.AddComponent<BoxCollider> ().size = new Vector3 (4, 1, 4);
		button.AddComponent<FireButtonScript> ();
		button.AddComponent<MeshShowHideScript> ();
		button.tag = "FireButton";
		return button;
	}

	// Particle effects: an emitter on the root, or that many children with emitters; those that pools switch by emitting start off.
	private static GameObject Emitters (string name, int children, bool emitting, params Type[] others)
	{
		// The extra types in others are added to the root, before any emitter.
		GameObject root = Scenes.New (name, null, others);

		// A root emitter is added only when there are no children.
		if (children == 0) {
			root.AddComponent<ParticleEmitter> ().emit = emitting;
		}

		for (int i = 1; i <= children; i++) {
			// The children are numbered from 1, so two children are named Particles1 and
			// Particles2.
			Scenes.New ("Particles" + i, root.transform, typeof(ParticleEmitter)).particleEmitter.emit = emitting;
		}

		// An AudioSource exists only when others includes one, as for the explosion.
		if (root.audio != null) {
			root.audio.playOnAwake = false;
		}

		return root;
	}

	#endregion
}
