/*
 * Drives the options panel through scripted steps and checks that sound volumes, day/night mode,
 * vibration and language stay in step between the on-screen controls, the Options values and the
 * scene. Each test method is called again and again, and each call runs the step that matches
 * testMethod.timesCalled. A step ends by returning the state from TestHelper.ShowMenu,
 * TestHelper.SimulateTap or WaitForSeconds, and the last step returns Complete. A step first sets
 * an Options value or the culture, then opens the menu. Later steps check the controls, tap them,
 * leave through BackButton and check what was applied.
 */
using Skahal.HUD.EZGUI;
using NUnit.Framework;
using UnityEngine;
using iBattleships.Tests;

public class OptionsMenuTest : TestScript {

	/// <summary>
	/// Controls of the options panel, resolved once in SetUp and shared by the day/night, vibration
	/// and language tests.
	/// </summary>
	private UIRadioBtn m_auto;
	private UIRadioBtn m_day;
	private UIRadioBtn m_night;
	private UIButton m_backButton;
	private UIStateToggleBtn m_vibration;
	private UIStateToggleBtn m_language;

	public override void SetUp() {
		// Each control is looked up by its full hierarchy path, so renaming or moving anything
		// under "Menu System/OptionsPanel" breaks these lookups.
		m_auto = SHUIRadioBtn.Find("Menu System/OptionsPanel/DayAndNight/Auto");
		m_day = SHUIRadioBtn.Find("Menu System/OptionsPanel/DayAndNight/Day");
		m_night = SHUIRadioBtn.Find("Menu System/OptionsPanel/DayAndNight/Night");
		m_backButton = SHUIButton.Find("Menu System/OptionsPanel/BackButton");
		m_vibration = SHUIStateToggleBtn.Find("Menu System/OptionsPanel/Vibration");
		m_language = SHUIStateToggleBtn.Find("Menu System/OptionsPanel/Language");
	}
	
	public TestMethodState Changing_soundtrack_slider_changes_soundtrack_options(TestMethodState testMethod) {

		// Step 0 sets a known volume before the menu opens, so that step 1 can check what the
		// slider shows at startup.
		if (testMethod.timesCalled == 0) {
			Options.BackgroundSoundVolume = 1;
			return TestHelper.ShowMenu(testMethod, "Options");
		} else if (testMethod.timesCalled == 1) {
			// The slider is looked up here rather than in SetUp and is used only by this test.
			var backgroundSoundVolumeSlider = SHUISlider.Find("Menu System/OptionsPanel/Soundtrack");
			Assert.AreEqual(0.1f, backgroundSoundVolumeSlider.Value, "The value of Soundtrack slider should be equivalent the value set in Options.BackgroundSoundVolume.");
			backgroundSoundVolumeSlider.Value = 0.5f;
			// Moves the slider, then taps BackButton with a wait of 2 so that the last step sees
			// the values the menu applied on leaving.
			return TestHelper.SimulateTap(testMethod, "Options", "BackButton", 2);
		} else {
			Assert.AreEqual(5f, Options.BackgroundSoundVolume, "The value on Options.BackgroundSoundVolume should be equivalent the value set in Soundtrack slider.");

			var currentLoadedLevel = LevelLoaderScript.Instance;
			// The scene audio check runs only when a LevelLoaderScript instance exists; without
			// one, only the Options value is asserted.
			if (currentLoadedLevel != null) {
				Assert.AreEqual(0.5f, currentLoadedLevel.audio.volume, "The background sound of the current scene should be changed to Options.BackgroundSoundVolume value.");
			}

			return testMethod.Complete();
		}
	}
	
	/// <summary>
	/// Same three-step flow as the soundtrack test, applied to FxSoundVolume and the FxSound
	/// slider.
	/// </summary>
	public TestMethodState Changing_fxsound_slider_changes_fxsound_options(TestMethodState testMethod) {
		
		if (testMethod.timesCalled == 0) {
			Options.FxSoundVolume = 1;
			return TestHelper.ShowMenu(testMethod, "Options");
		} else if (testMethod.timesCalled == 1) {
			var fxSoundVolumeSlider = SHUISlider.Find("Menu System/OptionsPanel/FxSound");
			Assert.AreEqual(0.1f, fxSoundVolumeSlider.Value, "The value of FxSound slider should be equivalent the value set in Options.FxSoundVolume.");
			fxSoundVolumeSlider.Value = 0.5f;
			return TestHelper.SimulateTap(testMethod, "Options", "BackButton", 2);
		} else {
			Assert.AreEqual(5f, Options.FxSoundVolume, "The value on Options.FxSoundVolume should be equivalent the value set in FxSound slider.");
			
			// Every AudioSource that SHAudioSource.FindAll returns must carry the slider value; an
			// empty result passes without any check.
			var currentAudioSources = Skahal.Sounds.SHAudioSource.FindAll();
			foreach (var audioSource in currentAudioSources) {
				Assert.AreEqual(0.5f, audioSource.volume, "The value of all current scene's AudioSource should be equivalent the value set in FxSound slider.");
			}
			
			return testMethod.Complete();
		}
	}
	
	/// <summary>
	/// Four steps: start in Auto, switch to Day, switch to Night, then close the menu. Each switch
	/// is followed by BackButton and a reopened menu, so the next step reads the radio buttons and
	/// the environment after they were applied.
	/// </summary>
	public TestMethodState Changing_day_and_night_radio_buttons_changes_day_and_night_options(TestMethodState testMethod) {
		
		if (testMethod.timesCalled == 0) {
			Options.DayNightBehavior = DayNightControllerBehavior.Auto;
			return TestHelper.ShowMenu(testMethod, "Options");
		} else if (testMethod.timesCalled == 1) {
			// The three radio buttons are expected to be mutually exclusive: exactly one has Value
			// true at each check.
			Assert.IsTrue(m_auto.Value, "Auto checkbox should be checked.");
			Assert.IsFalse(m_day.Value, "Day checkbox shouldn't be checked.");
			Assert.IsFalse(m_night.Value, "Night checkbox shouldn't be checked.");

			m_day.SimulateTap();
			m_backButton.SimulateTap();
			// Reopening the menu makes the next call check the state that was saved and applied,
			// not only the tap.
			return TestHelper.ShowMenu(testMethod, "Options");
		} else if (testMethod.timesCalled == 2) {
			Assert.AreEqual(DayNightControllerBehavior.OnlyDay, Options.DayNightBehavior);
			Assert.IsFalse(m_auto.Value, "Auto checkbox shouldn't be checked.");
			Assert.IsTrue(m_day.Value, "Day checkbox should be checked.");
			Assert.IsFalse(m_night.Value, "Night checkbox shouldn't be checked.");
			Assert.IsTrue(GameObject.Find("Enviroment/DayWater").active, "Day water should be active when day is checked.");
			Assert.IsTrue(GameObject.Find("Enviroment/SunPrefab").active, "Sun should be active when day is checked.");
			// GameObject.Find returns null for inactive objects, so IsNull here checks that the
			// night objects are hidden.
			Assert.IsNull(GameObject.Find("Enviroment/NightWater"), "Night water shouldn't be active when day is checked.");
			Assert.IsNull(GameObject.Find("Enviroment/MoonPrefab"), "Moon shouldn't be active when day is checked.");

			m_night.SimulateTap();
			m_backButton.SimulateTap();
			return TestHelper.ShowMenu(testMethod, "Options");
		} else if (testMethod.timesCalled == 3) {
			Assert.AreEqual(DayNightControllerBehavior.OnlyNight, Options.DayNightBehavior);
			Assert.IsFalse(m_auto.Value, "Auto checkbox shouldn't be checked.");
			Assert.IsFalse(m_day.Value, "Day checkbox shouldn't be checked.");
			Assert.IsTrue(m_night.Value, "Night checkbox should be checked.");
			Assert.IsNull(GameObject.Find("Enviroment/DayWater"), "Day water shouldn't be active when night is checked.");
			Assert.IsNull(GameObject.Find("Enviroment/Sun"), "Sun shouldn't be active when night is checked.");
			Assert.IsTrue(GameObject.Find("Enviroment/NightWater").active, "Night water should be active when night is checked.");
			Assert.IsTrue(GameObject.Find("Enviroment/MoonPrefab").active, "Moon should be active when night is checked.");

			// After the final checks, the menu closes with a 2-second wait. The following call has
			// timesCalled 4, matches no branch and reaches Complete below.
			m_backButton.SimulateTap();
			return testMethod.WaitForSeconds(2);
		}

		return testMethod.Complete();
	}
	
	public TestMethodState Changing_vibration_checkbox_changes_vibration_options(TestMethodState testMethod) {
		
		if (testMethod.timesCalled == 0) {
			Options.VibrateEnabled = true;
			return TestHelper.ShowMenu(testMethod, "Options");
		} else if (testMethod.timesCalled == 1) {
			// The toggle's state names are the strings "True" and "False", so one tap from "True"
			// is expected to give "False".
			Assert.AreEqual("True", m_vibration.StateName, "The value of Vibration checkbox should be equivalent the value set in Options.VibrateEnabled.");
			m_vibration.SimulateTap();
			return TestHelper.SimulateTap(testMethod, "Options", "BackButton", 2);
		} else {
			Assert.IsFalse(Options.VibrateEnabled);
			Assert.AreEqual("False", m_vibration.StateName, "The value of Vibration checkbox should be equivalent the value set in Options.VibrateEnabled.");
			return testMethod.Complete();
		}
	}

	public TestMethodState Changing_language_button_changes_language_options(TestMethodState testMethod) {

		// Forces en-US first, so the English labels and the EnUsTextGlobalization provider are the
		// known starting point.
		if (testMethod.timesCalled == 0) {
			Globalization.ChangeCulture("en-US");
			return TestHelper.ShowMenu(testMethod, "Options");
		} else if (testMethod.timesCalled == 1) {
			Assert.AreEqual("en-US", m_language.StateName, "The value of Language button should be equivalent the value set in SHGlobalization.CurrentCulture.");
			Assert.AreEqual("Day", m_day.Text);
			Assert.AreEqual("Night", m_night.Text);
			Assert.AreEqual("Vibration", m_vibration.Text);
			Assert.AreEqual("Language", m_language.Text);
			Assert.IsTrue(Globalization.Texts is EnUsTextGlobalization);
			// A single tap on the Language toggle is expected to move the culture from en-US to
			// pt-BR.
			m_language.SimulateTap();
			return TestHelper.SimulateTap(testMethod, "Options", "BackButton", 2);
		} else {
			Assert.AreEqual("pt-BR", SHGlobalization.CurrentCulture.Name);
			Assert.AreEqual("pt-BR", m_language.StateName, "The value of Language button should be equivalent the value set in SHGlobalization.CurrentCulture.");
			Assert.AreEqual("Dia", m_day.Text);
			Assert.AreEqual("Noite", m_night.Text);
			// The Vibration label is compared with the current provider's text rather than with a
			// literal string.
			Assert.AreEqual(Globalization.Texts.Vibration, m_vibration.Text);
			Assert.AreEqual("Idioma", m_language.Text);
			Assert.IsTrue(Globalization.Texts is PtBrTextGlobalization);
			return testMethod.Complete();
		}
	}
}
