/*
 * Checks the help panel. The first test opens the Help menu and expects the Bonus item to be
 * selected with its help text shown. Every other test taps one radio button and compares the
 * shared BonusText sprite with a localized Texts entry. Each item test goes through
 * AssertHelpItem, which taps on the first call and waits two seconds, then on the next call
 * asserts that the button is checked and the text matches. The item tests do not open the menu, so
 * they depend on the panel already being on screen.
 */
using System;
using UnityEngine;
using Skahal.HUD.EZGUI;
using iBattleships.Tests;
using static Globalization;
using NUnit.Framework;

public class HelpMenuTest : TestScript
{
	/// <summary>
	/// Every help item writes to this one sprite text, so each item test checks the same field
	/// against a different Texts entry.
	/// </summary>
	private SpriteText m_bonusText;

	public HelpMenuTest ():base()
	{
	}

	public override void SetUp ()
	{
		m_bonusText = SHSpriteText.Find("BonusText");
	}


	public TestMethodState Validate_panel_initial_state(TestMethodState testMethod)
	{
		if (testMethod.timesCalled == 0)
			return TestHelper.ShowMenu(testMethod, "Help");

		var bonusItem = SHUIRadioBtn.Find("Bonus");
		// Unlike the credits panel, this panel opens with Bonus already checked, so tapping Bonus
		// again in Validate_bonus_help keeps it checked and keeps the same text.
		Assert.IsTrue(bonusItem.Value, "Panel should be open with Bonus item checked.");
		Assert.AreEqual(Texts.BonusHelp, m_bonusText.Text, "Panel should be open with Bonus item text.");

		return testMethod.Complete();
	}

	public TestMethodState Validate_bonus_help(TestMethodState testMethod)
	{
		return AssertHelpItem(testMethod, "Bonus", Texts.BonusHelp);
	}

	public TestMethodState Validate_bonus_type_help(TestMethodState testMethod)
	{
		return AssertHelpItem(testMethod, "Type", Texts.BonusTypesHelp);
	}

	public TestMethodState Validate_double_damage_help(TestMethodState testMethod)
	{
		return AssertHelpItem(testMethod, "DoubleDamage", Texts.DoubleDamageHelp);
	}

	public TestMethodState Validate_force_field_help(TestMethodState testMethod)
	{
		return AssertHelpItem(testMethod, "ForceField", Texts.ForceFieldHelp);
	}

	public TestMethodState Validate_Full_Damage_help(TestMethodState testMethod)
	{
		return AssertHelpItem(testMethod, "FullDamage", Texts.FullDamageHelp);
	}

	public TestMethodState Validate_cross_fire_help(TestMethodState testMethod)
	{
		return AssertHelpItem(testMethod, "CrossFire", Texts.CrossFireHelp);
	}

	public TestMethodState Validate_Ghost_Ship_help(TestMethodState testMethod)
	{
		return AssertHelpItem(testMethod, "GhostShip", Texts.GhostShipHelp);
	}

	public TestMethodState Validate_Multifire_help(TestMethodState testMethod)
	{
		return AssertHelpItem(testMethod, "Multifire", Texts.MultifireHelp);
	}

	public TestMethodState Validate_Radar_help(TestMethodState testMethod)
	{
		return AssertHelpItem(testMethod, "Radar", Texts.RadarHelp);
	}

	public TestMethodState Validate_Teleguided_help(TestMethodState testMethod)
	{
		return AssertHelpItem(testMethod, "Teleguided", Texts.TeleguidedHelp);
	}
	public TestMethodState Validate_Vertical_Bomber_help(TestMethodState testMethod)
	{
		return AssertHelpItem(testMethod, "VerticalBomber", Texts.VerticalBomberHelp);
	}

	public TestMethodState Validate_Horizontal_Bomber_help(TestMethodState testMethod)
	{
		return AssertHelpItem(testMethod, "HorizontalBomber", Texts.HorizontalBomberHelp);
	}


	private TestMethodState AssertHelpItem(TestMethodState testMethod, string buttonName, string expectedText)
	{
		var helpItem = SHUIRadioBtn.Find(buttonName);
		// timesCalled 0 performs the tap; any later call runs the assertions and completes the
		// test.
		if (testMethod.timesCalled == 0)
		{
			helpItem.SimulateTap();
			return testMethod.WaitForSeconds(2);
		}
		else
		{
			Assert.IsTrue(helpItem.Value, buttonName + " item should be checked.");
			Assert.AreEqual(expectedText, m_bonusText.Text, buttonName + " text should be showing.");
			return testMethod.Complete();
		}
	}
}
