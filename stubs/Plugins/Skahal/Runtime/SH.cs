// Replacement for the maker's framework (written from its callers): SH (kept coroutine runner), SHThread, SHInput, SHGUILayout, SHLayerExtensions.
using System;
using System.Collections;
using UnityEngine;

public class SH : MonoBehaviour
{
	private static SH s_instance;
	private static EventHandler s_applicationPaused;

	public static event EventHandler ApplicationPaused
	{
		add { EnsureInstance(); s_applicationPaused += value; }
		remove { s_applicationPaused -= value; }
	}

	public static new Coroutine StartCoroutine(IEnumerator routine)
	{
		return ((MonoBehaviour)EnsureInstance()).StartCoroutine(routine);
	}

	private static SH EnsureInstance()
	{
		if (s_instance == null)
		{
			var go = new GameObject("SH");
			DontDestroyOnLoad(go);
			s_instance = go.AddComponent<SH>();
		}
		return s_instance;
	}

	private void OnApplicationPause(bool paused)
	{
		if (paused && s_applicationPaused != null)
		{
			s_applicationPaused(this, EventArgs.Empty);
		}
	}
}

public static class SHThread
{
	public static void Start(float seconds, Action action)
	{
		SH.StartCoroutine(RunLater(seconds, action));
	}

	private static IEnumerator RunLater(float seconds, Action action)
	{
		yield return new WaitForSeconds(seconds);
		action();
	}
}

public static class SHInput
{
	public static bool Paused;

	static SHInput()
	{
		EngineHost.Resetting += () => Paused = false;
	}

	public static bool GetMouseButton(int button)
	{
		return !Paused && Input.GetMouseButton(button);
	}
}

public static class SHGUILayout
{
	public static bool Button(string text)
	{
		return GUILayout.Button(text);
	}
}

public static class SHLayerExtensions
{
	public static void SetLayerRecursively(this GameObject go, string layerName)
	{
		int layer = LayerMask.NameToLayer(layerName);
		if (layer < 0)
		{
			Debug.LogWarning("SetLayerRecursively: there is no layer named " + layerName);
			return;
		}
		SetLayer(go.transform, layer);
	}

	private static void SetLayer(Transform transform, int layer)
	{
		transform.gameObject.layer = layer;
		for (int i = 0; i < transform.childCount; i++)
		{
			SetLayer(transform.GetChild(i), layer);
		}
	}
}
