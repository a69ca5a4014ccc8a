/*
 * Checks the singleplayer menu: which difficulty buttons are enabled for given victory counts, and
 * which AI level each button asks the loader to load. A mock loading strategy is placed into
 * LoadingController, so a tapped button only records the requested level instead of loading a
 * scene. The victory counts in StatsManagerScript are set before the menu is shown, so the panel
 * builds its button states from them.
 */
using Skahal.HUD.EZGUI;
using NUnit.Framework;
using UnityEngine;
using iBattleships.Tests;

public class SingleplayerMenuTest : TestScript {

	private MockLoadingControllerStrategy m_loadingControllerStrategy;
	
	public override void SetUp() {
		m_loadingControllerStrategy = new iBattleships.Tests.MockLoadingControllerStrategy();
		LoadingController.Instance.SetStrategy(m_loadingControllerStrategy);
	}
	
	/// <summary>
	/// Each difficulty test pairs a button name under SingleplayerPanel with the level the mock
	/// should record after that button is tapped.
	/// </summary>
	public TestMethodState When_tap_easy_go_to_easy_level(TestMethodState testMethod) {
		return AssertButtonAction(testMethod, "Easy", 
		                          SinglePlayerAILevel.Easy); 
	}

	public TestMethodState When_tap_medium_go_to_medium_level(TestMethodState testMethod) {
		return AssertButtonAction(testMethod, "Medium", 
		                          SinglePlayerAILevel.Medium); 
	}

	public TestMethodState When_tap_hard_go_to_hard_level(TestMethodState testMethod) {
		return AssertButtonAction(testMethod, "Hard", 
		                          SinglePlayerAILevel.Hard); 
	}

	public TestMethodState When_tap_extreme_go_to_extreme_level(TestMethodState testMethod) {
		return AssertButtonAction(testMethod, "Extreme", 
		                          SinglePlayerAILevel.Extreme); 
	}

	/// <summary>
	/// The counts are set again on every call because each step re-enters this method before
	/// AssertButtonsStates runs.
	/// </summary>
	public TestMethodState When_no_victories_easy_mode_then_only_easy_is_enabled(TestMethodState testMethod) {
		StatsManagerScript.EasyModeVictoriesCount = 0;
		StatsManagerScript.MediumModeVictoriesCount = 0;
		StatsManagerScript.HardModeVictoriesCount = 0;
		return AssertButtonsStates(testMethod, false, false, false);
	}
	
	public TestMethodState When_victories_easy_mode_then_medium_is_enabled(TestMethodState testMethod) {
		StatsManagerScript.EasyModeVictoriesCount = 1;
		StatsManagerScript.MediumModeVictoriesCount = 0;
		StatsManagerScript.HardModeVictoriesCount = 0;
		return AssertButtonsStates(testMethod, true, false, false);
	}

	/// <summary>
	/// For example, counts 0, 1 and 0 expect Medium disabled, Hard enabled and Extreme disabled, so
	/// only the next level after a won mode opens.
	/// </summary>
	public TestMethodState When_victories_medium_mode_then_hard_is_enabled(TestMethodState testMethod) {
		StatsManagerScript.EasyModeVictoriesCount = 0;
		StatsManagerScript.MediumModeVictoriesCount = 1;
		StatsManagerScript.HardModeVictoriesCount = 0;
		return AssertButtonsStates(testMethod, false, true, false);
	}

	public TestMethodState When_victories_hard_mode_then_extreme_is_enabled(TestMethodState testMethod) {
		StatsManagerScript.EasyModeVictoriesCount = 0;
		StatsManagerScript.MediumModeVictoriesCount = 0;
		StatsManagerScript.HardModeVictoriesCount = 1;
		return AssertButtonsStates(testMethod, false, false, true);
	}

	/// <summary>
	/// Step 0 sets all three counts to 1 so that every button can be tapped. Since timesCalled is
	/// 0, AssertButtonsStates only shows the menu on that call.
	/// </summary>
	private TestMethodState AssertButtonAction(TestMethodState testMethod, string buttonName, SinglePlayerAILevel expectedLoadedLevel) {
		
		if (testMethod.timesCalled == 0) {
			StatsManagerScript.EasyModeVictoriesCount = 1;
			StatsManagerScript.MediumModeVictoriesCount = 1;
			StatsManagerScript.HardModeVictoriesCount = 1;
			return AssertButtonsStates(testMethod, true, true, true);
		} else if (testMethod.timesCalled == 1) {
			SHUIButton.SimulateTap("Menu System/SingleplayerPanel/"+ buttonName);
			// The 0.5-second wait lets the tap reach the mock before step 2 reads
			// LastSingleplayerLoadedLevel.
			return testMethod.WaitForSeconds(0.5f);
		} else if (testMethod.timesCalled == 2) {
			Assert.AreEqual(expectedLoadedLevel, m_loadingControllerStrategy.LastSingleplayerLoadedLevel, "The button "+ buttonName +" should open level "+ expectedLoadedLevel);
			// Going back and waiting 2 seconds closes the panel before the call after this one
			// returns Complete.
			SHUIButton.SimulateTap("Menu System/SingleplayerPanel/BackButton");
			return testMethod.WaitForSeconds(2);
		}

		return testMethod.Complete();
	}
	
	/// <summary>
	/// Call 0 opens the Singleplayer menu. Any later call checks all four buttons and completes.
	/// Easy is always expected to be enabled.
	/// </summary>
	private static TestMethodState AssertButtonsStates(TestMethodState testMethod, bool expectedMediumButtonEnabled, bool expectedHardButtonEnabled, bool expectedExtremeButtonEnabled) {
		
		if (testMethod.timesCalled == 0) {
			return TestHelper.ShowMenu(testMethod, "Singleplayer");
		}
		
		AssertButtonState("Easy", true);
		AssertButtonState("Medium", expectedMediumButtonEnabled);
		AssertButtonState("Hard", expectedHardButtonEnabled);
		AssertButtonState("Extreme", expectedExtremeButtonEnabled);
		
		return testMethod.Complete(); 
	}
	
	private static void AssertButtonState(string buttonName, bool expectedButtonEnabled) {
		var button = GameObject.Find("Menu System/SingleplayerPanel/"+ buttonName).GetComponent<UIButton>();
		// Enabled is expected to be CONTROL_STATE.NORMAL and disabled to be
		// CONTROL_STATE.DISABLED; any other state, such as a pressed one, fails the check.
		Assert.AreEqual(expectedButtonEnabled ? UIButton.CONTROL_STATE.NORMAL : UIButton.CONTROL_STATE.DISABLED, button.controlState, buttonName +" button should be "+ (expectedButtonEnabled ? "enabled" : "disabled"));
	}
}
