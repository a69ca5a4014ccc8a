/*
 * Checks the Destroyer prefab. SetUp instantiates a fresh copy. The first two tests use the shared
 * ShipTestHelper checks, and the three child tests go through the private AssertChild. AssertChild
 * runs the helper's child check with the destroyer material and then makes its own exact checks on
 * the same child: it must be untagged, sit on the Ships layer, have the given local position and
 * rotation and unit scale, and have a MeshRenderer with one material using the Mobile/VertexLit
 * shader.
 */
using UnityEngine;
using NUnit.Framework;
using NUnitLite;
using iBattleships.Tests.Helpers;

public class DestroyerPrefabTest : TestScript
{
	private GameObject m_destroyer;

	public DestroyerPrefabTest ():base()
	{
	}

	public override void SetUp ()
	{
		m_destroyer = base.New("Destroyer");
	}
	
	public TestMethodState Validate_GameObject(TestMethodState testMethod)
	{
		ShipTestHelper.AssertCommonShipPrefabFeatures(m_destroyer, new Vector3(0, 1.5f, 0), new Vector3(7, 1, 14));
		ShipTestHelper.AssertCannonsScript(m_destroyer);

		Assert.IsNotNull(m_destroyer.GetComponent<ShipTowerLightController>());
		
		return testMethod.Complete();
	}
	
	public TestMethodState Validate_tower_light(TestMethodState testMethod)
	{
		ShipTestHelper.AssertTowerLight(m_destroyer);
		return testMethod.Complete();
	}

	public TestMethodState Validate_cannon_small(TestMethodState testMethod)
	{
		return AssertChild(testMethod, "CannonSmall", new Vector3(0, 2.84f, 1.12f), new Vector3(270,0,0));
	}

	public TestMethodState Validate_cannon_big(TestMethodState testMethod)
	{
		return AssertChild(testMethod, 
		                   "CannonBig", 
		                   new Vector3(0, 2.24f, 4.02f), 
		                   new Vector3(270, 0, 0));
	}

	public TestMethodState Validate_body(TestMethodState testMethod)
	{
		return AssertChild(testMethod,
		                   "DestroyerBody", 
		                   new Vector3(0, 0.41f, -0.95f), 
		                   new Vector3(270, 0, 0));
	}



	/// <summary>
	/// Returns Complete itself, so each child test is a single call. A failed assertion stops it
	/// before that return.
	/// </summary>
	private TestMethodState AssertChild(
		TestMethodState testMethod, 
		string childName, 
		Vector3 position,
		Vector3 rotation)
	{
		ShipTestHelper.AssertShipChild(m_destroyer, childName, position, rotation, "destroyer-material");

		var childTransform = m_destroyer.transform.Find(childName);
		Assert.IsNotNull(childTransform);

		var child = childTransform.gameObject;
		Assert.AreEqual("Untagged", child.tag);
		Assert.AreEqual(child.layer, LayerMask.NameToLayer("Ships"));
		
		Assert.AreEqual(position, childTransform.localPosition);
		// The rotation is compared through eulerAngles, which Unity reports in the 0 to 360 range,
		// so expected angles are written as 270 rather than -90.
		Assert.AreEqual(rotation, childTransform.localRotation.eulerAngles);
		Assert.AreEqual(new Vector3(1, 1, 1), childTransform.localScale);
		
		var renderer = child.GetComponent<MeshRenderer>();
		Assert.IsNotNull(renderer);
		Assert.AreEqual(1, renderer.materials.Length);

		var material = renderer.materials[0];
		// Reading renderer.materials gives per-renderer copies that Unity names with an "
		// (Instance)" suffix, so the expected name includes it.
		Assert.AreEqual("destroyer-material (Instance)", material.name);
		Assert.AreEqual("Mobile/VertexLit", material.shader.name);

		return testMethod.Complete();
	}
}
