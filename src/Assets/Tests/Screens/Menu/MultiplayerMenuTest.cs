/*
 * Checks the multiplayer menu with a mock strategy. Before each test, SetUp installs a new
 * MockMultiplayerMenuStrategy on the MultiplayerMenuController singleton, so the tests can read
 * which screen was requested. Each test opens the Multiplayer menu, checks that nothing is showing
 * and taps one item. It then checks that only the chosen screen is flagged and taps the panel's
 * back button.
 */
using UnityEngine;
using Skahal.HUD.EZGUI;
using iBattleships.Tests;
using NUnit.Framework;

public class MultiplayerMenuTest : TestScript
{
	private MockMultiplayerMenuStrategy m_multiplayerMenuStrategy;

	public MultiplayerMenuTest ():base()
	{
	}


	public override void SetUp ()
	{
		m_multiplayerMenuStrategy = new MockMultiplayerMenuStrategy();
		// A fresh mock per test keeps the showing flags from one test from leaking into the next.
		MultiplayerMenuController.Instance.SetStrategy(m_multiplayerMenuStrategy);
	}


	public TestMethodState When_tap_Game_Center_show_Game_Center(TestMethodState testMethod)
	{
		// Calls 0 and 1 go to AssertMenuItemInitialState, which opens the menu and then checks and
		// taps the item. Call 2 runs the checks here after the tap's wait.
		if (testMethod.timesCalled < 2)
		{
			return AssertMenuItemInitialState(testMethod, "GameCenter");
		}
		else if (testMethod.timesCalled == 2)
		{
			Assert.IsFalse(m_multiplayerMenuStrategy.IsShowingBluetooth, "Bluetooth shouldn't be showing when Game Center was selected.");
			Assert.IsTrue(m_multiplayerMenuStrategy.IsShowingGameCenter, "Game Center shoul be showing when menu Game Center was selected.");
			
			TestHelper.SimulateTap(testMethod, "Multiplayer", "BackButton", 2);
		}

		return testMethod.Complete();
	}

	public TestMethodState When_tap_Bluetooth_show_Bluetooth(TestMethodState testMethod)
	{
		if (testMethod.timesCalled < 2)
		{
			return AssertMenuItemInitialState(testMethod, "Bluetooth");
		}
		else if (testMethod.timesCalled == 2)
		{
			Assert.IsTrue(m_multiplayerMenuStrategy.IsShowingBluetooth, "Bluetooth should be showing when Bluetooth was selected.");
			Assert.IsFalse(m_multiplayerMenuStrategy.IsShowingGameCenter, "Game Center shouln't be showing when menu Bluetooth was selected.");
			
			TestHelper.SimulateTap(testMethod, "Multiplayer", "BackButton", 2);
		}

		return testMethod.Complete();
	}
	
	private TestMethodState AssertMenuItemInitialState(TestMethodState testMethod, string menuItem)
	{
		if (testMethod.timesCalled == 0)
		{
			return TestHelper.ShowMenu(testMethod, "Multiplayer");
		}
		else if (testMethod.timesCalled == 1)
		{	
			// Both flags must be false before the tap, so that the later check shows what the tap
			// changed.
			Assert.IsFalse(m_multiplayerMenuStrategy.IsShowingBluetooth, "Bluetooth shouldn't be showing when menu just open.");
			Assert.IsFalse(m_multiplayerMenuStrategy.IsShowingGameCenter, "Game Center shouldn't be showing when menu just open.");
			
			// This tap waits only half a second, shorter than the two seconds used elsewhere after
			// a tap.
			return TestHelper.SimulateTap(testMethod, "Multiplayer", menuItem, 0.5f);
		}
		else
		{
			return testMethod.Complete();
		}
	}
}
