/*
 * Keeps the player's settings in static fields. The static constructor loads them from PlayerPrefs
 * on first use of the class, and Save writes them back and then applies them to the running scene.
 * Volumes are kept on a scale where 10 means full volume: ConfigureLevelByOptions divides by 10,
 * so a stored 7 becomes 0.7.
 */
using UnityEngine;
using Skahal;
using Skahal.Sounds;

public static class Options
{
	public static float BackgroundSoundVolume;
	public static float FxSoundVolume;
	public static DayNightControllerBehavior DayNightBehavior;
	public static bool VibrateEnabled;

	static Options ()
	{
		BackgroundSoundVolume	= PlayerPrefs.GetFloat ("BackgroundSoundVolume", 10.0f);
		Skahal.Logging.SHLog.Debug ("Read BackgroundSoundVolume = " + BackgroundSoundVolume);
		
		FxSoundVolume			= PlayerPrefs.GetFloat ("FxSoundVolume", 10.0f);
		Skahal.Logging.SHLog.Debug ("Read FxSoundVolume = " + FxSoundVolume);
		
		// No default is passed, so a missing key reads as 0 and becomes the enum member with value
		// 0.
		DayNightBehavior		= ParseDayAndNightBehavior (PlayerPrefs.GetInt ("DayAndNightBehavior"));
		Skahal.Logging.SHLog.Debug ("Read DayNightBehavior = " + DayNightBehavior.ToString ());
		
		// The default of 1 leaves vibration on until the player saves otherwise; any stored value
		// other than 1 reads as off.
		VibrateEnabled			= PlayerPrefs.GetInt ("VibrateEnabled", 1) == 1;
		Skahal.Logging.SHLog.Debug ("Read VibrateEnabled = " + VibrateEnabled);
	}

	public static void Save ()
	{
		Skahal.Logging.SHLog.Debug ("Saving BackgroundSoundVolume = " + BackgroundSoundVolume);
		PlayerPrefs.SetFloat ("BackgroundSoundVolume", BackgroundSoundVolume);
		
		Skahal.Logging.SHLog.Debug ("Saving FxSoundVolume = " + FxSoundVolume);
		PlayerPrefs.SetFloat ("FxSoundVolume", FxSoundVolume);
		
		Skahal.Logging.SHLog.Debug ("Saving DayNightBehavior = " + DayNightBehavior);
		PlayerPrefs.SetInt ("DayAndNightBehavior", (int)DayNightBehavior);
		
		Skahal.Logging.SHLog.Debug ("Saving VibrateEnabled = " + VibrateEnabled);
		PlayerPrefs.SetInt ("VibrateEnabled", VibrateEnabled ? 1 : 0);
		
		Skahal.Logging.SHLog.Debug ("Options saved.");
		
		// Saving also reapplies the volumes, so stored and live settings match.
		ConfigureLevelByOptions ();
	}

	public static void ConfigureLevelByOptions ()
	{
		SHAudioSource.ChangeVolumeFromAll (FxSoundVolume / 10f);
		
		// The background volume is only set when a level loader exists in the scene.
		if (LevelLoaderScript.Instance != null) {
			LevelLoaderScript.Instance.audio.volume	= (BackgroundSoundVolume / 10f);	
		}
	}

	private static DayNightControllerBehavior ParseDayAndNightBehavior (int value)
	{
		// The cast is unchecked, so an integer with no matching member still produces an enum
		// value.
		return (DayNightControllerBehavior)value;
	}
}
