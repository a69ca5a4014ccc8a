using UnityEngine;
using Pelvefen;
using Pelvefen.Sounds;

public static class Options
{
	public static float BackgroundSoundVolume;
	public static float FxSoundVolume;
	public static DayNightControllerBehavior DayNightBehavior;
	public static bool VibrateEnabled;

	static Options ()
	{
		BackgroundSoundVolume	= PlayerPrefs.GetFloat ("BackgroundSoundVolume", 10.0f);
		Pelvefen.Logging.SHLog.Debug ("Read BackgroundSoundVolume = " + BackgroundSoundVolume);
		
		FxSoundVolume			= PlayerPrefs.GetFloat ("FxSoundVolume", 10.0f);
		Pelvefen.Logging.SHLog.Debug ("Read FxSoundVolume = " + FxSoundVolume);
		
		DayNightBehavior		= ParseDayAndNightBehavior (PlayerPrefs.GetInt ("DayAndNightBehavior"));
		Pelvefen.Logging.SHLog.Debug ("Read DayNightBehavior = " + DayNightBehavior.ToString ());
		
		VibrateEnabled			= PlayerPrefs.GetInt ("VibrateEnabled", 1) == 1;
		Pelvefen.Logging.SHLog.Debug ("Read VibrateEnabled = " + VibrateEnabled);
	}

	public static void Save ()
	{
		Pelvefen.Logging.SHLog.Debug ("Saving BackgroundSoundVolume = " + BackgroundSoundVolume);
		PlayerPrefs.SetFloat ("BackgroundSoundVolume", BackgroundSoundVolume);
		
		Pelvefen.Logging.SHLog.Debug ("Saving FxSoundVolume = " + FxSoundVolume);
		PlayerPrefs.SetFloat ("FxSoundVolume", FxSoundVolume);
		
		Pelvefen.Logging.SHLog.Debug ("Saving DayNightBehavior = " + DayNightBehavior);
		PlayerPrefs.SetInt ("DayAndNightBehavior", (int)DayNightBehavior);
		
		Pelvefen.Logging.SHLog.Debug ("Saving VibrateEnabled = " + VibrateEnabled);
		PlayerPrefs.SetInt ("VibrateEnabled", VibrateEnabled ? 1 : 0);
		
		Pelvefen.Logging.SHLog.Debug ("Options saved.");
		
		ConfigureLevelByOptions ();
	}

	public static void ConfigureLevelByOptions ()
	{
		SHAudioSource.ChangeVolumeFromAll (FxSoundVolume / 10f);
		
		if (LevelLoaderScript.Instance != null) {
			LevelLoaderScript.Instance.audio.volume	= (BackgroundSoundVolume / 10f);	
		}
	}

	private static DayNightControllerBehavior ParseDayAndNightBehavior (int value)
	{
		return (DayNightControllerBehavior)value;
	}
}
