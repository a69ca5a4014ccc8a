// The prefabs that dress the battle: the bird that crosses the sky, the effects that switch themselves off, the submarine's propeller.
using UnityEngine;

public static partial class Prefabs
{
	#region Ambient

	// A bird that flies when its pool sends "Fly" and switches itself off once across.
	private static GameObject Bird ()
	{
		GameObject bird = Model ("BirdPrefab", null, Material ("bird-material"));
		bird.AddComponent<BirdScript> ();
		return bird;
	}

	// Particle effects whose emitters give their particles at once and stop by themselves.
	private static GameObject OneShot (GameObject effect)
	{
		foreach (ParticleEmitter emitter in effect.GetComponentsInChildren<ParticleEmitter> ()) {
			emitter.oneShot = true;
			emitter.minEnergy = emitter.maxEnergy = 1.5f;
		}

		return effect;
	}

	// The propeller turns as the combat starts (ShipPropellerScript, not auto-started).
	private static void Propeller (GameObject ship)
	{
		ship.AddComponent<ShipPropellerScript> ();
		Part (ship, "Proper", new Vector3 (0, 0.2f, -3), new Vector3 (270, 0, 0), "submarine-Body__Submarine_Body_png");
	}

	#endregion
}
