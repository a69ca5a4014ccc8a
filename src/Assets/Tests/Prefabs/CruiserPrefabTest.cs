/*
 * Checks the Cruiser prefab. SetUp instantiates a fresh copy, and each test inspects it through
 * ShipTestHelper. Besides the common ship checks and the cannons script, the cruiser must have a
 * tower light controller and four named children: two small cannons, a big cannon and the body.
 * Each child is passed expected vectors and a material name.
 */
using UnityEngine;
using NUnit.Framework;
using NUnitLite;
using iBattleships.Tests.Helpers;

public class CruiserPrefabTest : TestScript
{
	private GameObject m_cruiser;

	public CruiserPrefabTest ():base()
	{
	}

	public override void SetUp ()
	{
		m_cruiser = base.New("Cruiser");
	}
		
	public TestMethodState Validate_GameObject(TestMethodState testMethod)
	{
		ShipTestHelper.AssertCommonShipPrefabFeatures(m_cruiser, new Vector3(0, 1.5f, 0), new Vector3(7, 1, 21));
		
		Assert.IsNotNull(m_cruiser.GetComponent<ShipTowerLightController>());
		ShipTestHelper.AssertCannonsScript(m_cruiser);

		return testMethod.Complete();
	}

	public TestMethodState Validate_tower_light(TestMethodState testMethod)
	{
		ShipTestHelper.AssertTowerLight(m_cruiser);
		return testMethod.Complete();
	}

	public TestMethodState Validate_CannonSmall1(TestMethodState testMethod)
	{
		ShipTestHelper.AssertShipChild(m_cruiser, "CannonSmall1", new Vector3(1.2f, 2.04f, -5.5f), new Vector3(270, 14.79f, 0), "cruiser-material__cruisertexture_png");
		return testMethod.Complete();
	}

	public TestMethodState Validate_CannonSmall2(TestMethodState testMethod)
	{
		// The two small cannons share the same expected rotation and material and differ only in
		// their X position.
		ShipTestHelper.AssertShipChild(m_cruiser, "CannonSmall2", new Vector3(-1.08f, 2.04f, -5.5f), new Vector3(270, 14.79f, 0), "cruiser-material__cruisertexture_png");
		return testMethod.Complete();
	}

	public TestMethodState Validate_CannonBig(TestMethodState testMethod)
	{
		// The Y angle keeps the float digits of the stored rotation instead of a rounded 195.
		ShipTestHelper.AssertShipChild(m_cruiser, "CannonBig", new Vector3(-0.02f, 2.88f, 7.11f), new Vector3(270, 195.00003f, 0), "cruiser-material__cruisertexture_png");
		return testMethod.Complete();
	}

	public TestMethodState Validate_body(TestMethodState testMethod)
	{
		ShipTestHelper.AssertShipChild(m_cruiser, "ShipBody", new Vector3(0, 1.9f, 7.18f), new Vector3(270, 0, 0), "cruiser-material__cruisertexture_png");
		return testMethod.Complete();
	}

	
}
