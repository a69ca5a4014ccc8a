// Replacement for the maker's framework (written from its callers): DayNightControllerBehavior and DayNightControllerScript.
using System;
using UnityEngine;

public enum DayNightControllerBehavior
{
	Auto,
	OnlyDay,
	OnlyNight
}

public class DayNightControllerScript : MonoBehaviour
{
	#region Fields
	private static DayNightControllerScript s_instance;
	private bool m_applied;
	private bool m_appliedIsDay;
	#endregion

	#region Public attributes
	public DayNightControllerBehavior Behavior;
	public GameObject[] DayObjects = new GameObject[0];
	public GameObject[] NightObjects = new GameObject[0];
	public int DayStartHour = 6;
	public int NightStartHour = 18;
	#endregion

	public static DayNightControllerScript Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = (DayNightControllerScript)FindObjectOfType(typeof(DayNightControllerScript));
			}
			return s_instance;
		}
	}

	public bool IsDay
	{
		get
		{
			switch (Behavior)
			{
				case DayNightControllerBehavior.OnlyDay:
					return true;
				case DayNightControllerBehavior.OnlyNight:
					return false;
				default:
					int hour = DateTime.Now.Hour;
					return hour >= DayStartHour && hour < NightStartHour;
			}
		}
	}

	#region Unity methods
	private void Awake()
	{
		s_instance = this;
	}

	private void Start()
	{
		Apply();
	}

	private void Update()
	{
		if (!m_applied || m_appliedIsDay != IsDay)
		{
			Apply();
		}
	}
	#endregion

	public void ChangeTo(DayNightControllerBehavior behavior)
	{
		Behavior = behavior;
		Apply();
	}

	private void Apply()
	{
		bool isDay = IsDay;
		SetActive(DayObjects, isDay);
		SetActive(NightObjects, !isDay);

		bool changed = !m_applied || m_appliedIsDay != isDay;
		m_applied = true;
		m_appliedIsDay = isDay;
		if (changed)
		{
			Skahal.Logging.SHLog.Debug("DayNightControllerScript: {0} started ({1}).", isDay ? "day" : "night", Behavior);
			Messenger.Send(isDay ? "OnDayStarted" : "OnNightStarted");
		}
	}

	private static void SetActive(GameObject[] objects, bool active)
	{
		foreach (var go in objects ?? new GameObject[0])
		{
			if (go != null)
			{
				go.SetActiveRecursively(active);
			}
		}
	}
}
