/*
 * Static NUnit checks for a ship prefab's setup: its tag and layer, the ship script, a trigger box
 * collider, the audio source, an optional tower light, the cannons script and named child meshes.
 * Each method takes the prefab and fails the test at the first value that differs. The methods
 * share no state and can be called in any order. AssertShipChild returns the child GameObject so
 * the caller can check it further.
 */
using NUnit.Framework;
using UnityEngine;

namespace iBattleships.Tests.Helpers
{
	public static class ShipTestHelper
	{
		public static void AssertCommonShipPrefabFeatures(GameObject shipPrefab, Vector3 boxColliderCenter, Vector3 boxColliderSize)
		{
			Assert.AreEqual ("Ship", shipPrefab.tag);
			Assert.AreEqual ("Ships", LayerMask.LayerToName (shipPrefab.layer));

			var shipScript = shipPrefab.GetComponent<ShipScript> ();
			Assert.IsTrue (shipScript.enabled);
			Assert.IsTrue (shipScript.IsReal);
			Assert.IsNotNull (shipScript.SinkingSound);
			Assert.AreEqual ("ShipSplash", shipScript.SinkingSound.name);
			Assert.IsFalse (shipScript.BouncingAutoStart);

			var collider = shipPrefab.GetComponent<BoxCollider> ();
			Assert.IsTrue (collider.enabled);
			Assert.IsTrue (collider.isTrigger);
			// Reading collider.material in Unity gives an instanced copy, so its name gets the "
			// (Instance)" suffix and the check has to include it.
			Assert.AreEqual ("Default (Instance)", collider.material.name);
			// Center and size are passed in rather than fixed, because each ship type has its own
			// hull dimensions while the rest of this method is common to all.
			Assert.AreEqual (boxColliderCenter, collider.center);
			Assert.AreEqual (boxColliderSize, collider.size);

			var audioSource = shipPrefab.GetComponent<AudioSource> ();
			Assert.IsTrue (audioSource.enabled);
			Assert.IsNull (audioSource.clip);
			Assert.IsFalse (audioSource.mute);
			Assert.IsFalse (audioSource.playOnAwake);
		}

		public static void AssertTowerLight(GameObject shipPrefab)
		{
			// Transform.Find returns null when there is no child with that name, so the next
			// assert is what turns a missing light into a test failure.
			var towerLight = shipPrefab.transform.Find ("TowerLight");
			Assert.IsNotNull (towerLight);
			Assert.AreEqual ("Untagged", towerLight.tag);
			Assert.AreEqual (towerLight.gameObject.layer, LayerMask.NameToLayer ("Default"));

			Assert.IsNotNull (towerLight.light);
			Assert.IsTrue (towerLight.light.enabled);

			var flashingScript = towerLight.GetComponent<FlashingLightScript>();
			Assert.IsNotNull (flashingScript);
			Assert.IsTrue (flashingScript.enabled);
		}

		public static void AssertCannonsScript(GameObject shipPrefab)
		{
			var cannonsScript = shipPrefab.GetComponent<ShipCannonsScript> ();
			Assert.IsNotNull (cannonsScript);
			// Both cannon types are expected to turn to the same Y rotation of -60.
			Assert.AreEqual (-60f, cannonsScript.BigCannonRotationToY);
			Assert.AreEqual (-60f, cannonsScript.SmallCannonRotationToY);
			Assert.IsFalse (cannonsScript.AutoStart);	
		}

		public static GameObject AssertShipChild(GameObject shipPrefab, string childName, Vector3 position, Vector3 rotation,
			string materialName)
		{
			var child = shipPrefab.transform.Find (childName);
			Assert.IsNotNull (child);

			var childGO = child.gameObject;
			Assert.AreEqual ("Untagged", childGO.tag);
			Assert.AreEqual (childGO.layer, LayerMask.NameToLayer ("Ships"));

			Assert.AreEqual (position, child.localPosition);

			// Unity reports Euler angles in the range 0 to 360, so a child turned by -90 degrees
			// must be passed as 270. The components are compared as exact floats.
			var euler = child.localRotation.eulerAngles;
			Assert.AreEqual (rotation.x, euler.x);
			Assert.AreEqual (rotation.y, euler.y);
			Assert.AreEqual (rotation.z, euler.z);

			var meshRenderer = childGO.GetComponent<MeshRenderer> ();
			Assert.IsNotNull (meshRenderer);
			// Exactly one material is required, so a mesh with a second material slot fails here
			// even when the first one matches.
			Assert.AreEqual (1, meshRenderer.materials.Length);

			var material = meshRenderer.materials[0];
			// renderer.materials returns instanced copies, so a materialName of "Deck" must match
			// "Deck (Instance)".
			Assert.AreEqual (materialName + " (Instance)", material.name);
			Assert.AreEqual ("Mobile/VertexLit", material.shader.name);

			return childGO;
		}
	}
}
