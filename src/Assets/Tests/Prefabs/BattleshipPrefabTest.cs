/*
 * Checks the Battleship prefab. SetUp instantiates a fresh copy by name through the base class's
 * New, and each test inspects that instance. Common ship checks go through ShipTestHelper with
 * vectors specific to this prefab. This file adds checks for the antenna script, which must be
 * enabled but not auto-start, the tower light controller, the body child and the Airplanes group.
 */
using UnityEngine;
using NUnit.Framework;
using NUnitLite;
using iBattleships.Tests.Helpers;

public class BattleshipPrefabTest : TestScript
{
	private GameObject m_battleship;

	public BattleshipPrefabTest ():base()
	{
	}

	public override void SetUp ()
	{
		m_battleship = base.New("Battleship");
	}
	
	public TestMethodState Validate_GameObject(TestMethodState testMethod)
	{
		ShipTestHelper.AssertCommonShipPrefabFeatures(m_battleship, new Vector3(0, 3, 0), new Vector3(7, 1, 28));

		var shipAntennaScript = m_battleship.GetComponent<ShipAntennaScript>();
		Assert.IsNotNull(shipAntennaScript);
		Assert.IsTrue(shipAntennaScript.enabled);
		Assert.IsFalse(shipAntennaScript.AutoStart);

		Assert.IsNotNull(m_battleship.GetComponent<ShipTowerLightController>());

		return testMethod.Complete();
	}

	public TestMethodState Validate_tower_light(TestMethodState testMethod)
	{
		ShipTestHelper.AssertTowerLight(m_battleship);
		return testMethod.Complete();
	}

	public TestMethodState Validate_body(TestMethodState testMethod)
	{
		ShipTestHelper.AssertShipChild(m_battleship, "carrier_body", new Vector3(1.11f, 0, -2.35f), new Vector3(270, 0, 0), "aircraftcarrier-material");
		return testMethod.Complete();
	}

	public TestMethodState Validate_airplanes(TestMethodState testMethod)
	{
		var airPlanes = ShipTestHelper.AssertShipChild(m_battleship, "Airplanes", new Vector3(1386.2f, 74.9f, 1659.5f), new Vector3(0, 0, 0), "f14texture");

		// Airplanes must hold exactly three children, so adding or removing a plane model breaks
		// this count. It must also carry a CombineChildren component set to generate triangle
		// strips.
		Assert.AreEqual(3, airPlanes.transform.childCount);

		var combineChildren = airPlanes.GetComponent<CombineChildren>();
		Assert.IsNotNull(combineChildren);
		Assert.IsTrue(combineChildren.generateTriangleStrips);

		return testMethod.Complete();
	}


}
