/*
 * Checks the structure of a new Submarine prefab: the shared ship features, a SubmarineScript, a
 * periscope script that does not start on its own, and two children named "Body" and "Periscope".
 * Each test completes in one call because nothing needs to wait for frames.
 */
using Skahal.HUD.EZGUI;
using NUnit.Framework;
using UnityEngine;
using iBattleships.Tests.Helpers;

public class SubmarinePrefabTest : TestScript {

	private GameObject m_submarine;

	public override void SetUp() {
		m_submarine = New("Submarine");
	}
	
	public TestMethodState Validate_GameObject(TestMethodState testMethod) {
		ShipTestHelper.AssertCommonShipPrefabFeatures(m_submarine, new Vector3(0, 2, 0), new Vector3(3, 1, 6));
		Assert.IsNotNull(m_submarine.GetComponent<SubmarineScript>());
		var periscopePlaceHolderScript = m_submarine.GetComponent<SubmarinePeriscopeScript>();
		// AutoStart must be false, so the periscope does not act until it is started from
		// elsewhere.
		Assert.IsFalse(periscopePlaceHolderScript.AutoStart);
		return testMethod.Complete();
	}
	
	public TestMethodState Validate_body(TestMethodState testMethod) {
		return AssertChild(testMethod, "Body");
	}
	
	public TestMethodState Validate_periscope(TestMethodState testMethod) {
		return AssertChild(testMethod, "Periscope");
	}
	
	/// <summary>
	/// Both children are held to the same expectations: untagged, on the "Ships" layer, the same
	/// local transform, and one material with the same name and shader.
	/// </summary>
	private TestMethodState AssertChild(TestMethodState testMethod, string childName) {
		var childTransform = m_submarine.transform.Find(childName);
		Assert.IsNotNull(childTransform);

		var child = childTransform.gameObject;
		Assert.AreEqual("Untagged", child.tag);
		Assert.AreEqual(child.layer, LayerMask.NameToLayer("Ships"));

		Assert.AreEqual(new Vector3(0, 0.75f, 0.6f), childTransform.localPosition);
		Assert.AreEqual(new Vector3(270, 0, 0), childTransform.localRotation.eulerAngles);
		Assert.AreEqual(new Vector3(1, 1, 1), childTransform.localScale);

		var meshRenderer = child.GetComponent<MeshRenderer>();
		Assert.IsNotNull(meshRenderer);
		// The renderer's materials array is expected to hold exactly one entry.
		Assert.AreEqual(1, meshRenderer.materials.Length);

		var bodyMaterial = meshRenderer.materials[0];
		// Reading renderer.materials in Unity gives per-renderer instances, which is why the
		// expected name ends with " (Instance)".
		Assert.AreEqual("submarine-Body__Submarine_Body_png (Instance)", bodyMaterial.name);
		Assert.AreEqual("Mobile/VertexLit", bodyMaterial.shader.name);
		return testMethod.Complete();
	}
}
