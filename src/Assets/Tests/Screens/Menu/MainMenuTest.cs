/*
 * Checks that each main menu button brings its panel on screen and that the panel's back button
 * returns it. All six tests go through AssertTouchButtonShowPanel, which runs over three calls
 * chosen by timesCalled. On the first call it finds the panel and button by scene path, checks
 * that the panel is off centre and taps the button. On the second it checks that the panel is at
 * the centre and taps BackButton. On the third it checks deactivateAllOnDismiss. Each tap is
 * followed by a two-second wait.
 */
using UnityEngine;
using Skahal.HUD.EZGUI;
using iBattleships.Tests;
using NUnit.Framework;

public class MainMenuTest : TestScript
{
	/// <summary>
	/// Holds the panel found on the first call, because the later calls of the same test use it and
	/// do not look it up again.
	/// </summary>
	private UIPanel m_currentPanel;

	public MainMenuTest ():base()
	{
	}

	public TestMethodState When_singleplayer_then_show_singleplayer_panel(TestMethodState testMethod)
	{
		return AssertTouchButtonShowPanel(testMethod, "Singleplayer");
	}
	
	public TestMethodState When_tap_multiplayer_then_show_multiplayer_panel(TestMethodState testMethod)
	{
		return AssertTouchButtonShowPanel(testMethod, "Multiplayer");
	}
	
	public TestMethodState When_tap_score_then_show_score_panel(TestMethodState testMethod)
	{
		return AssertTouchButtonShowPanel(testMethod, "Score");
	}
	
	public TestMethodState When_tap_options_then_show_options_panel(TestMethodState testMethod)
	{
		return AssertTouchButtonShowPanel(testMethod, "Options");
	}
	
	public TestMethodState When_tap_help_then_show_help_panel(TestMethodState testMethod)
	{
		return AssertTouchButtonShowPanel(testMethod, "Help");
	}
	
	public TestMethodState When_tap_credits_then_show_credits_panel(TestMethodState testMethod)
	{
		return AssertTouchButtonShowPanel(testMethod, "Credits");
	}

	private TestMethodState AssertTouchButtonShowPanel(TestMethodState testMethod, string buttonName)
	{
		if (testMethod.timesCalled == 0)
		{
			// The panel path is built as "Menu System/" + buttonName + "Panel"; for example,
			// "Help" gives "Menu System/HelpPanel". GetComponent is called directly on the Find
			// result, so a missing panel throws here.
			m_currentPanel = GameObject.Find("Menu System/" + buttonName + "Panel").GetComponent<UIPanel>();
			
			var currentButton = GameObject.Find("Menu System/MainPanel/" + buttonName);
			Assert.That(currentButton, Is.Not.Null, buttonName + " button was not found on scene.");
			
			var currentButtonBtnChangePanel = currentButton.GetComponent<UIBtnChangePanel>();
			Assert.That(currentButtonBtnChangePanel, Is.Not.Null);
			
			// Being away from Vector3.zero before the tap is what shows that the later centred
			// position came from the tap.
			Assert.That(m_currentPanel.transform.localPosition, Is.Not.EqualTo(Vector3.zero), buttonName + " panel initial position should no be in the center of the screen.");
			
			currentButtonBtnChangePanel.SimulateTap();
			return testMethod.WaitForSeconds(2);
		}
		else if (testMethod.timesCalled == 1)
		{
			Assert.That(m_currentPanel.transform.localPosition, Is.EqualTo(Vector3.zero), "The " + buttonName + " panel shoud be placed in the center of the screen.");

			var backButton = GameObject.Find("Menu System/" + buttonName + "Panel/BackButton").GetComponent<UIButton>();
			Assert.That(backButton, Is.Not.Null, buttonName + " panel should have a back button.");
			backButton.SimulateTap();
			
			return testMethod.WaitForSeconds(2);
		}
		else
		{
			// Checked last, after the back tap and wait.
			Assert.IsTrue(m_currentPanel.deactivateAllOnDismiss, buttonName + " panel should disable all controls (deactivateAllOnDismiss = true) when no visible to avoid ankward user input.");
			return testMethod.Complete();
		}
	}

}
