/*
 * Checks the credits panel of the menu. SetUp finds the shared credits text. The first test opens
 * the Credits menu and checks its starting state, and each item test taps one radio button and
 * compares the text shown. Item tests go through AssertCreditsItem, which splits the work over
 * calls using timesCalled: on the first call it taps and asks for a two-second wait, and on a
 * later call it checks the selection and the text. Item tests do not open the menu themselves, so
 * they rely on the panel already being on screen.
 */
using System.Globalization;
using UnityEngine;
using Skahal.HUD.EZGUI;
using iBattleships.Tests;
using static Globalization;
using NUnit.Framework;

public class CreditsMenuTest : TestScript
{
	/// <summary>
	/// One sprite text shows every item's credits, so each test compares this same field against a
	/// different expected string.
	/// </summary>
	private SpriteText m_creditsText;

	public CreditsMenuTest ():base()
	{
	}

	public override void SetUp ()
	{
		m_creditsText = SHSpriteText.Find("CreditsText");
	}

	public TestMethodState Validate_panel_initial_state(TestMethodState testMethod)
	{
		// On the first call ShowMenu opens the panel and its state is returned, so the checks
		// below run only on a later call.
		if (testMethod.timesCalled == 0)
			return TestHelper.ShowMenu(testMethod, "Credits");

		var gameDesignItem = SHUIRadioBtn.Find("GameDesign");
		// Right after opening, no item is selected and the default text is shown; it is compared
		// exactly, with its newline.
		Assert.IsFalse(gameDesignItem.Value, "Panel should be open with no item checked.");
		Assert.AreEqual("Pelvefen Studios\npelvefen.example", m_creditsText.Text, "Panel should be open with Pelvefen text.");

		return testMethod.Complete();
	}

	public TestMethodState Validate_Game_Design_item(TestMethodState testMethod)
	{
		return AssertCreditsItem(testMethod, "GameDesign", "Game design\nDaniel Moreira\nMarco Ferreira");
	}

	public TestMethodState Validate_Art_and_3d_modeling_item(TestMethodState testMethod)
	{
		// Expected strings are formatted with the current UI culture around localized Texts
		// entries, so the assertion follows the active language.
		return AssertCreditsItem(testMethod, "ArtAnd3DModeling", string.Format(CultureInfo.CurrentUICulture, "{0}\nMarco Ferreira", Texts.ArtAnd3DModeling));
	}

	public TestMethodState Validate_Programming_item(TestMethodState testMethod)
	{
		return AssertCreditsItem(testMethod, "Programming", string.Format(CultureInfo.CurrentUICulture, "{0}\nDaniel Moreira", Texts.ProgrammingAndAI));
	}

	public TestMethodState Validate_Testers_item(TestMethodState testMethod)
	{
		return AssertCreditsItem(testMethod, "Testers", string.Format(CultureInfo.CurrentUICulture, "{0}\nLaura Silva\nClara Rocha", Texts.Testers));
	}

	public TestMethodState Validate_SoundTrack_item(TestMethodState testMethod)
	{
		return AssertCreditsItem(testMethod, "SoundTrack", string.Format(CultureInfo.CurrentUICulture, 
		                                                              "{0}\nInterloper\nFor the Fallen\nGrammophone Taps\n{1} Peter Holm (music.example)", 
		                                                              Texts.Soundtrack, 
		                                                              Texts.By));	
	}

	public TestMethodState Validate_FxSounds_item(TestMethodState testMethod)
	{
		// Placeholders {1} to {3} take localized connector words. The comma and space before the
		// line break are part of the expected text.
		return AssertCreditsItem(testMethod, "FxSounds", string.Format(CultureInfo.CurrentUICulture, 
		                                                            "{0}\n{1} alphawave, beatfox, mike, SonicRat, John Rivers, hazelp, quackster42, tcoder, louisbee, \nwavegen, bluefishaudio, ClickClackGo, redcarp, Chasseur de bruits, fxdoc {2} SamTK\n{3} freesound.org", 
		                                                            Texts.FxSounds,
		                                                            Texts.By,
		                                                            Texts.And,
		                                                            Texts.From));
	}

	public TestMethodState Validate_Font_item(TestMethodState testMethod)
	{
		return AssertCreditsItem(testMethod, "Font", string.Format(CultureInfo.CurrentUICulture, 
		                                                              "{0}\nSears Tower\n{1} Oliver Brandt {2} dafont.com", 
		                                                              Texts.Font,
		                                                              Texts.By,
		                                                              Texts.From));	
	}


	private TestMethodState AssertCreditsItem(TestMethodState testMethod, string buttonName, string expectedText)
	{
		var creditsItem = SHUIRadioBtn.Find(buttonName);
		// The button is looked up on every call, before the branch, so the same lookup serves both
		// the tap and the later check.
		if (testMethod.timesCalled == 0)
		{
			creditsItem.SimulateTap();
			// The wait leaves time for the panel to switch text before the next call asserts on
			// it.
			return testMethod.WaitForSeconds(2);
		}
		else
		{
			Assert.IsTrue(creditsItem.Value, buttonName + " item should be checked.");
			Assert.AreEqual(expectedText, m_creditsText.Text, buttonName + " text should be showing.");
			return testMethod.Complete();
		}
	}
}
