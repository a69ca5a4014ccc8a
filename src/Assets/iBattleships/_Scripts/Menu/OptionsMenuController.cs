/*
 * Edits the static Options settings. Show copies the stored values into the controls. Sliders work
 * on a 0 to 1 range while Options keeps 0 to 10. Slider and radio changes apply live: soundtrack
 * volume goes to the level loader's audio, effects volume to SHSoundManager, and day or night to
 * DayNightControllerScript. Hide persists everything through Options.Save and copies the nickname
 * field into PlayerInfo.
 */
using UnityEngine;
using Skahal;
using Skahal.Logging;
using Skahal.Localization;

[AddComponentMenu("iBattleships/Menu/OptionsMenuController")]
public class OptionsMenuController : MenuControllerBase 
{
	public UIPanel OptionsPanel;

	public UISlider SoundtrackSlider;
	public UISlider FxSoundsSlider;
	public SpriteText DayAndNightText;

	public UIRadioBtn AutoDayAndNightRadio;
	public UIRadioBtn DayRadio;
	public UIRadioBtn NightRadio;
	public UIStateToggleBtn VibrationToggle;
	public UIStateToggleBtn LanguageToggle;
	public UITextField NicknameTextField;

	public SpriteText NicknameText;

	protected override void Initialize ()
	{
		// Reading the radios at startup sets Options.DayNightBehavior and pushes it to the
		// day-night controller before the menu is ever shown.
		ChangeDayAndNight ();
	}

	protected override void Show ()
	{
		SoundtrackSlider.gameObject.SetLayerRecursively ("EZGUI");
		FxSoundsSlider.gameObject.SetLayerRecursively ("EZGUI");

		base.Show ();
		BindValues ();

		// The vibration toggle is hidden on devices without vibration but kept in the editor.
		if (!SHDevice.SupportsVibration && !Application.isEditor) {
			VibrationToggle.Hide (true);
		}
	}

	private void BindValues ()
	{
		//Music
		SoundtrackSlider.Value	= (Options.BackgroundSoundVolume / 10);

		// Each slider move calls ChangeSoundtrack, so the volume changes while the player drags.
		SoundtrackSlider.SetValueChangedDelegate ((a) => {
			ChangeSoundtrack ();
		});

		//FX Sounds
		FxSoundsSlider.Value	= (Options.FxSoundVolume / 10);

		FxSoundsSlider.SetValueChangedDelegate ((a) => {
			ChangeFxSound ();
		});
		
		//Day and night
		switch (Options.DayNightBehavior) {
		case DayNightControllerBehavior.Auto:
			AutoDayAndNightRadio.Value	=	 true;
			break;
		case DayNightControllerBehavior.OnlyDay:
			DayRadio.Value				= true;
			break;
		case DayNightControllerBehavior.OnlyNight:
			NightRadio.Value			= true;
			break;
		}
		
		//Vibrate
		VibrationToggle.SetToggleState (Options.VibrateEnabled.ToString ());

		// The toggle state is selected by culture name, and ChangeLanguage passes StateName back
		// to Globalization.ChangeCulture.
		LanguageToggle.SetToggleState (SHGlobalization.CurrentCulture.Name);

		//Nickname
		if (NicknameTextField != null) {
			NicknameTextField.Text	= PlayerInfo.Name;
		}
		
		Globalize ();
	}
	
	protected override void Globalize ()
	{
		ITextGlobalization i18n		= Globalization.Texts;
		SoundtrackSlider.Text		= i18n.Soundtrack;
		FxSoundsSlider.Text			= i18n.FxSounds;
		DayAndNightText.Text		= i18n.DayAndNight;
		AutoDayAndNightRadio.Text	= i18n.Auto;
		DayRadio.Text				= i18n.OnlyDay;
		NightRadio.Text				= i18n.OnlyNight;
		VibrationToggle.Text		= i18n.Vibration;
		LanguageToggle.Text			= i18n.Language;

		if (NicknameText != null) {
			NicknameText.Text		= i18n.Nickname;
		}
	}
	
	protected override void Hide ()
	{
		base.Hide ();
		// Save writes the values the sliders and radios have already placed in Options and
		// reapplies the volumes.
		Options.Save ();

		if (NicknameTextField != null) {
			PlayerInfo.Name			= NicknameTextField.Text;
		}
	}
	
	public void ChangeSoundtrack ()
	{
		// A slider at 0.4 stores 4, and the live volume gets the raw 0.4.
		Options.BackgroundSoundVolume 	= SoundtrackSlider.Value * 10;
		
		if (LevelLoaderScript.Instance != null) {
			LevelLoaderScript.Instance.audio.volume	= SoundtrackSlider.Value;	
		}
	}
	
	public void ChangeFxSound ()
	{
		Options.FxSoundVolume	= FxSoundsSlider.Value * 10;
		
		if (SHSoundManager.Initialized) {
			SHSoundManager.Volume	= FxSoundsSlider.Value;
		}
	}
	
	public void ChangeDayAndNight ()
	{
		if (AutoDayAndNightRadio.Value) {
			Options.DayNightBehavior	= DayNightControllerBehavior.Auto;
		} else if (DayRadio.Value) {
			Options.DayNightBehavior	= DayNightControllerBehavior.OnlyDay;
		} else if (NightRadio.Value) {
			Options.DayNightBehavior	= DayNightControllerBehavior.OnlyNight;
		}

		// If no radio is selected, the previous behavior is kept but still reapplied.
		DayNightControllerScript.Instance.ChangeTo (Options.DayNightBehavior);
	}
	
	public void ChangeVibration ()
	{
		// Toggle state 0 means enabled, and turning it on vibrates once.
		Options.VibrateEnabled	= VibrationToggle.StateNum == 0;
		
		if (Options.VibrateEnabled) {
			SHDevice.Vibrate ();	
		}
	}
	
	public void ChangeLanguage ()
	{
		SHLog.Debug ("LanguageToggle.StateName: " + LanguageToggle.StateName);
		Globalization.ChangeCulture (LanguageToggle.StateName);
		Globalize ();
	}
}
