/*
 * Checks that a new Submarine keeps its identity rotation for 10 seconds until it receives
 * "StartBouncing", and that 10 seconds later its rotation has changed.
 */
using Skahal.HUD.EZGUI;
using NUnit.Framework;
using UnityEngine;
using iBattleships.Tests;

public class ShipScriptTest : TestScript {

	private GameObject m_submarine;

	public override void SetUp() {
		m_submarine = New("Submarine");
	}
	
	public TestMethodState Validate_bouncing(TestMethodState testMethod) {
		if (testMethod.timesCalled == 0) {
			Assert.AreEqual(Quaternion.identity, m_submarine.transform.rotation);

			// Waiting before bouncing starts shows that the ship does not rotate on its own.
			return testMethod.WaitForSeconds(10f);
		} else if (testMethod.timesCalled == 1) {
			Assert.AreEqual(Quaternion.identity, m_submarine.transform.rotation);

			m_submarine.SendMessage("StartBouncing");
			return testMethod.WaitForSeconds(10f);
		} else {
			Assert.AreNotEqual(Quaternion.identity, m_submarine.transform.rotation);
		}

		return testMethod.Complete();
	}
}
