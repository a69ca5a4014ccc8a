// Stand-in for AniMate (Adrian Stutz) with its GUI quad sprite: Ani and GUIQuadObj.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Ani
{
	public enum Animate { ToEnd, ToStart }

	public enum AnimationEasingType { Linear, QuadraticIn, QuadraticOut }
}

public class GUIQuadObj : MonoBehaviour
{
	public Color Tint = Color.white;
	public bool Visible = true;
	private readonly List<object[]> m_tracks = new List<object[]>(); // field, start value, end value
	private Ani.AnimationEasingType m_easing;
	private float m_duration, m_elapsed = -1f;
	private Ani.Animate m_mode;
	private GameObject m_callbackObject;
	private string m_callbackMethod;
	private object m_callbackParam;

	// options: pairs of a field of this object (Color or float) and its end value, and "easing".
	public void AnimateTo(float duration, GameObject callbackObject, object callbackMethod, object callbackParam, params object[] options)
	{
		m_tracks.Clear();
		m_duration = duration;
		for (int i = 0; i + 1 < options.Length; i += 2)
		{
			string key = options[i].ToString();
			FieldInfo field = GetType().GetField(key);
			if (key == "easing") m_easing = (Ani.AnimationEasingType)options[i + 1];
			else if (field == null) Debug.LogWarning("GUIQuadObj: no field " + key);
			else m_tracks.Add(new object[] { field, field.GetValue(this), options[i + 1] });
		}
		StartAnimation(Ani.Animate.ToEnd, callbackObject, callbackMethod, callbackParam);
	}

	public void StartAnimation(Ani.Animate mode, GameObject callbackObject, object callbackMethod, object callbackParam)
	{
		m_mode = mode;
		m_elapsed = 0f;
		m_callbackObject = callbackObject;
		m_callbackMethod = callbackMethod as string;
		m_callbackParam = callbackParam;
	}

	private void Update()
	{
		if (m_elapsed < 0f) return;
		m_elapsed += Time.deltaTime;
		float p = m_duration <= 0f ? 1f : Mathf.Clamp01(m_elapsed / m_duration);
		float e = m_easing == Ani.AnimationEasingType.QuadraticIn ? p * p : m_easing == Ani.AnimationEasingType.QuadraticOut ? p * (2f - p) : p;
		if (m_mode == Ani.Animate.ToStart) e = 1f - e;
		foreach (object[] t in m_tracks)
		{
			if (t[2] is Color)
			{
				Color a = (Color)t[1], b = (Color)t[2];
				((FieldInfo)t[0]).SetValue(this, new Color(a.r + (b.r - a.r) * e, a.g + (b.g - a.g) * e, a.b + (b.b - a.b) * e, a.a + (b.a - a.a) * e));
			}
			else
			{
				float a = Convert.ToSingle(t[1]), b = Convert.ToSingle(t[2]);
				((FieldInfo)t[0]).SetValue(this, a + (b - a) * e);
			}
		}
		if (p < 1f) return;
		m_elapsed = -1f;
		if (m_callbackObject != null && !string.IsNullOrEmpty(m_callbackMethod))
			m_callbackObject.SendMessage(m_callbackMethod, m_callbackParam, SendMessageOptions.DontRequireReceiver);
	}
}
