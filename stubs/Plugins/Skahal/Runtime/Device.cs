// Replacement for the maker's framework (written from its callers): SHDevice, SHDeviceGeneration, SHGameObjectsQualityController, sounds and SHGlobalization.
using System;
using System.Globalization;
using UnityEngine;

public enum SHDeviceGeneration
{
	Android,
	iPad2Gen,
	iPhone3GS,
	iPhone4S,
	iPodTouch3Gen,
	Mac,
	Windows
}

public static class SHDevice
{
	public static SHDeviceGeneration Generation { get; set; } = OperatingSystem.IsMacOS() ? SHDeviceGeneration.Mac : SHDeviceGeneration.Windows;

	public static bool IsIPad
	{
		get { return Generation == SHDeviceGeneration.iPad2Gen; }
	}

	public static bool SupportsVibration
	{
		get { return Generation == SHDeviceGeneration.Android || Generation == SHDeviceGeneration.iPhone3GS || Generation == SHDeviceGeneration.iPhone4S; }
	}

	public static void Vibrate()
	{
		if (SupportsVibration)
		{
			Debug.Log("vibrate");
		}
	}
}

public class SHGameObjectsQualityController : MonoBehaviour
{
	private static SHGameObjectsQualityController s_instance;

	public SHDeviceGeneration[] BestQualityDevices = new SHDeviceGeneration[0];
	public SHDeviceGeneration[] GoodQualityDevices = new SHDeviceGeneration[0];

	public static SHGameObjectsQualityController Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = (SHGameObjectsQualityController)FindObjectOfType(typeof(SHGameObjectsQualityController));
				if (s_instance == null)
				{
					s_instance = new GameObject("SHGameObjectsQualityController").AddComponent<SHGameObjectsQualityController>();
				}
			}
			return s_instance;
		}
	}

	public bool IsCurrentDeviceBestQuality
	{
		get { return BestQualityDevices != null && Array.IndexOf(BestQualityDevices, SHDevice.Generation) >= 0; }
	}

	public bool IsCurrentDeviceGoodQuality
	{
		get { return IsCurrentDeviceBestQuality || (GoodQualityDevices != null && Array.IndexOf(GoodQualityDevices, SHDevice.Generation) >= 0); }
	}
}

namespace Skahal.Sounds
{
	public static class SHAudioSource
	{
		public static AudioSource[] FindAll()
		{
			return Array.ConvertAll(UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)), o => (AudioSource)o);
		}

		public static void ChangeVolumeFromAll(float volume)
		{
			foreach (var source in FindAll())
			{
				source.volume = volume;
			}
		}
	}
}

public static class SHSoundManager
{
	private static float s_volume = 1f;

	public static bool Initialized { get; private set; }

	public static float Volume
	{
		get { return s_volume; }
		set
		{
			s_volume = value;
			Skahal.Sounds.SHAudioSource.ChangeVolumeFromAll(value);
		}
	}

	public static void Initialize(float volume)
	{
		Initialized = true;
		Volume = volume;
	}
}

public static class SHGlobalization
{
	private const string CultureKey = "SHGlobalization.CurrentCulture";
	private static CultureInfo s_currentCulture;

	static SHGlobalization()
	{
		EngineHost.Resetting += () => s_currentCulture = null;
	}

	public static CultureInfo CurrentCulture
	{
		get
		{
			if (s_currentCulture == null)
			{
				string name = PlayerPrefs.GetString(CultureKey, CultureInfo.CurrentUICulture.Name);
				s_currentCulture = new CultureInfo(name == "pt-BR" ? "pt-BR" : "en-US");
			}
			return s_currentCulture;
		}
		set
		{
			s_currentCulture = value;
			PlayerPrefs.SetString(CultureKey, value.Name);
		}
	}
}
