// Stand-in for iTween (Bob Berkebile, pixelplacement): the tween component, its easing and Count/Pause/Resume/Stop.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// These are fewer curves than iTween offers, which also has quart, quint, circ, bounce and
	/// elastic variants and punch; passing one of those names here fails in Enum.Parse.
	/// </summary>
	public enum EaseType
	{
		linear, easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic,
		easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo,
		easeInBack, easeOutBack, easeInOutBack, spring, bounce
	}

	public enum LoopType { none, loop, pingPong }

	private static readonly List<iTween> s_tweens = new List<iTween>();

	private string m_kind;
	private GameObject m_target;
	private Hashtable m_args;
	private float m_time = 1f, m_delay, m_wait, m_run;
	private EaseType m_ease = EaseType.easeOutExpo;
	private LoopType m_loop = LoopType.none;
	private bool m_local, m_started, m_reverse, m_paused, m_done;
	private Vector3 m_from, m_to;

	static iTween()
	{
		EngineHost.Resetting += s_tweens.Clear;
	}

	#region Static API
	public static int Count(GameObject target)
	{
		int n = 0;
		foreach (iTween t in s_tweens)
			if (t != null && !t.m_done && t.gameObject == target) n++;
		return n;
	}

	public static void Pause(GameObject target) { Pause(target, false); }

	public static void Pause(GameObject target, bool includeChildren) { foreach (iTween t in Of(target, includeChildren)) t.m_paused = true; }

	public static void Resume(GameObject target) { Resume(target, false); }

	public static void Resume(GameObject target, bool includeChildren) { foreach (iTween t in Of(target, includeChildren)) t.m_paused = false; }

	public static void Stop(GameObject target) { Stop(target, false); }

	public static void Stop(GameObject target, bool includeChildren) { foreach (iTween t in Of(target, includeChildren)) t.Dispose(); }

	private static List<iTween> Of(GameObject target, bool includeChildren)
	{
		List<iTween> found = new List<iTween>();
		s_tweens.RemoveAll(t => t == null);
		foreach (iTween t in s_tweens)
			for (Transform p = t.transform; p != null; p = includeChildren ? p.parent : null)
				if (p.gameObject == target) { found.Add(t); break; }
		return found;
	}

	// kind: moveto, rotateto, rotateby, scaleto or valueto; args: iTween's key/value pairs (keys lower case).
	internal static void Launch(GameObject target, string kind, object[] args)
	{
		if (target == null) return;
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		if (kind != "valueto")
			foreach (iTween old in Of(target, false))
				if (old.m_kind == kind) old.Dispose();
		iTween tween = target.AddComponent<iTween>();
		tween.m_kind = kind;
		tween.m_target = target;
		tween.m_args = h;
		// Only time sets the duration here. iTween's speed argument, which derives the time from
		// the distance, is not read, so such a tween takes the default 1 second.
		if (h.ContainsKey("time")) tween.m_time = Convert.ToSingle(h["time"]);
		if (h.ContainsKey("delay")) tween.m_wait = tween.m_delay = Convert.ToSingle(h["delay"]);
		if (h.ContainsKey("easetype")) tween.m_ease = h["easetype"] is EaseType ? (EaseType)h["easetype"] : (EaseType)Enum.Parse(typeof(EaseType), h["easetype"].ToString(), true);
		if (h.ContainsKey("looptype")) tween.m_loop = h["looptype"] is LoopType ? (LoopType)h["looptype"] : (LoopType)Enum.Parse(typeof(LoopType), h["looptype"].ToString(), true);
		if (h.ContainsKey("islocal")) tween.m_local = Convert.ToBoolean(h["islocal"]);
		s_tweens.Add(tween);
	}
	#endregion

	#region Tweening
	private void Dispose()
	{
		m_done = true;
		s_tweens.Remove(this);
		Destroy(this);
	}

	private void OnDestroy() { s_tweens.Remove(this); }

	private float Arg(string key, float otherwise) { return m_args.ContainsKey(key) ? Convert.ToSingle(m_args[key]) : otherwise; }

	private Vector3 Target(string key, Vector3 start, float unit)
	{
		object v = m_args[key];
		Vector3 to = v is Transform ? (key == "rotation" ? ((Transform)v).eulerAngles : key == "scale" ? ((Transform)v).localScale : ((Transform)v).position) : v is Vector3 ? (Vector3)v * unit : start;
		return new Vector3(Arg("x", to.x / unit) * unit, Arg("y", to.y / unit) * unit, Arg("z", to.z / unit) * unit);
	}

	private void Begin()
	{
		Transform t = transform;
		switch (m_kind)
		{
			case "moveto":
				m_from = m_local ? t.localPosition : t.position;
				m_to = Target("position", m_from, 1f);
				break;
			case "scaleto":
				m_from = t.localScale;
				m_to = Target("scale", m_from, 1f);
				break;
			case "rotateto":
				m_from = m_local ? t.localEulerAngles : t.eulerAngles;
				m_to = Target("rotation", m_from, 1f);
				m_to = new Vector3(m_from.x + Turn(m_from.x, m_to.x), m_from.y + Turn(m_from.y, m_to.y), m_from.z + Turn(m_from.z, m_to.z));
				break;
			case "rotateby":
				m_from = m_local ? t.localEulerAngles : t.eulerAngles;
				m_to = m_from + Target("amount", Vector3.zero, 360f);
				break;
			default:
				// valueto handles single numbers only here: from and to are converted to float and
				// onupdate receives a float, whereas iTween also tweens Vector2, Vector3, Color
				// and Rect values.
				m_from = new Vector3(Arg("from", 0f), 0f, 0f);
				m_to = new Vector3(Arg("to", 0f), 0f, 0f);
				break;
		}
	}

	private static float Turn(float from, float to)
	{
		float d = (to - from) % 360f;
		return d > 180f ? d - 360f : d < -180f ? d + 360f : d;
	}

	private void Apply(float p)
	{
		float e = Ease(m_ease, p);
		Vector3 v = m_from + (m_to - m_from) * e;
		Transform t = transform;
		switch (m_kind)
		{
			case "moveto": if (m_local) t.localPosition = v; else t.position = v; break;
			case "scaleto": t.localScale = v; break;
			case "rotateto":
			case "rotateby": if (m_local) t.localEulerAngles = v; else t.eulerAngles = v; break;
			default: Callback("onupdate", v.x); break;
		}
		if (m_kind != "valueto") Callback("onupdate", null);
	}

	private void Callback(string name, object value)
	{
		if (!m_args.ContainsKey(name)) return;
		GameObject target = m_args.ContainsKey(name + "target") ? m_args[name + "target"] as GameObject : m_target;
		object param = m_args.ContainsKey(name + "params") ? m_args[name + "params"] : value;
		if (target == null) return;
		if (param == null) target.SendMessage(m_args[name].ToString(), SendMessageOptions.DontRequireReceiver);
		else target.SendMessage(m_args[name].ToString(), param, SendMessageOptions.DontRequireReceiver);
	}

	private void Update()
	{
		if (m_done || m_paused || m_args == null) return;
		// Time.deltaTime is used even when ignoretimescale is passed; iTween honours that
		// argument, but it is not read here.
		float dt = Time.deltaTime;
		if (m_wait > 0f)
		{
			m_wait -= dt;
			if (m_wait > 0f) return;
			dt = -m_wait;
			m_wait = 0f;
		}
		if (!m_started)
		{
			m_started = true;
			Begin();
			Callback("onstart", null);
		}
		m_run += dt;
		float p = m_time <= 0f ? 1f : Mathf.Clamp01(m_run / m_time);
		Apply(m_reverse ? 1f - p : p);
		if (p < 1f) return;
		if (m_loop == LoopType.none) Dispose();
		else
		{
			if (m_loop == LoopType.pingPong) m_reverse = !m_reverse;
			m_run = 0f;
			m_wait = m_delay;
		}
		Callback("oncomplete", null);
	}

	private static float Ease(EaseType ease, float t)
	{
		const float s = 1.70158f, s2 = s * 1.525f;
		switch (ease)
		{
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return t * (2f - t);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
			case EaseType.easeInCubic: return t * t * t;
			case EaseType.easeOutCubic: t -= 1f; return t * t * t + 1f;
			case EaseType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : (t - 1f) * (2f * t - 2f) * (2f * t - 2f) + 1f;
			case EaseType.easeInSine: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
			case EaseType.easeOutSine: return Mathf.Sin(t * Mathf.PI / 2f);
			case EaseType.easeInOutSine: return -(Mathf.Cos(Mathf.PI * t) - 1f) / 2f;
			case EaseType.easeInExpo: return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
			case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
			case EaseType.easeInOutExpo: return t <= 0f || t >= 1f ? t : t < 0.5f ? Mathf.Pow(2f, 20f * t - 10f) / 2f : (2f - Mathf.Pow(2f, -20f * t + 10f)) / 2f;
			case EaseType.easeInBack: return t * t * ((s + 1f) * t - s);
			case EaseType.easeOutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
			case EaseType.easeInOutBack:
				t *= 2f;
				if (t < 1f) return 0.5f * (t * t * ((s2 + 1f) * t - s2));
				t -= 2f;
				return 0.5f * (t * t * ((s2 + 1f) * t + s2) + 2f);
			case EaseType.spring: return (Mathf.Sin(t * Mathf.PI * (0.2f + 2.5f * t * t * t)) * Mathf.Pow(1f - t, 2.2f) + t) * (1f + 1.2f * (1f - t));
			case EaseType.bounce:
				if (t < 1f / 2.75f) return 7.5625f * t * t;
				if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
				if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
				t -= 2.625f / 2.75f;
				return 7.5625f * t * t + 0.984375f;
			default: return t;
		}
	}
	#endregion
}
