// Stand-in for EZGUI (Above and Beyond Software): EZAnimation, AnimatePosition, AnimateScale, FadeTextAlpha and EZAnimator.
using System.Collections.Generic;
using UnityEngine;

public abstract class EZAnimation
{
	public enum ANIM_MODE { By, FromTo, To }

	public delegate float Interpolator(float time, float start, float delta, float duration);
	public delegate void CompletionDelegate(EZAnimation anim);

	protected GameObject m_subject;
	protected ANIM_MODE m_mode;
	protected bool m_hasStart;
	private Interpolator m_interp;
	private float m_duration, m_delay, m_elapsed;
	private bool m_started;
	private CompletionDelegate m_onStart, m_onEnd;

	public static float linear(float time, float start, float delta, float duration) { return delta * time / duration + start; }

	public static float sinusInOut(float time, float start, float delta, float duration)
	{
		return -delta / 2f * (Mathf.Cos(Mathf.PI * time / duration) - 1f) + start;
	}

	internal GameObject Subject { get { return m_subject; } }

	protected T Setup<T>(GameObject subject, ANIM_MODE mode, bool hasStart, Interpolator interp, float duration, float delay, CompletionDelegate startDel, CompletionDelegate endDel) where T : EZAnimation
	{
		m_subject = subject;
		m_mode = mode;
		m_hasStart = hasStart && mode == ANIM_MODE.FromTo;
		m_interp = interp ?? linear;
		m_duration = duration;
		m_delay = delay;
		m_onStart = startDel;
		m_onEnd = endDel;
		EZAnimator.Add(this);
		return (T)this;
	}

	protected abstract void Begin();
	protected abstract void Apply(float t);

	protected float Interp(float start, float end, float t) { return t >= m_duration ? end : m_interp(t, start, end - start, m_duration); }

	protected Vector3 Interp(Vector3 start, Vector3 end, float t)
	{
		return new Vector3(Interp(start.x, end.x, t), Interp(start.y, end.y, t), Interp(start.z, end.z, t));
	}

	internal bool Step(float dt)
	{
		m_elapsed += dt;
		if (m_elapsed < m_delay) return false;
		if (!m_started)
		{
			m_started = true;
			Begin();
			if (m_onStart != null) m_onStart(this);
		}
		float t = Mathf.Min(m_elapsed - m_delay, m_duration);
		Apply(t);
		return t >= m_duration;
	}

	internal void End() { if (m_onEnd != null) m_onEnd(this); }
}

public class AnimatePosition : EZAnimation
{
	private Vector3 m_start, m_end;

	public static AnimatePosition Do(GameObject sub, ANIM_MODE mode, Vector3 dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate endDel)
	{
		return new AnimatePosition { m_end = dest }.Setup<AnimatePosition>(sub, mode, false, interp, dur, delay, startDel, endDel);
	}

	public static AnimatePosition Do(GameObject sub, ANIM_MODE mode, Vector3 start, Vector3 dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate endDel)
	{
		return new AnimatePosition { m_start = start, m_end = dest }.Setup<AnimatePosition>(sub, mode, true, interp, dur, delay, startDel, endDel);
	}

	protected override void Begin()
	{
		if (!m_hasStart) m_start = m_subject.transform.localPosition;
		if (m_mode == ANIM_MODE.By) m_end = m_start + m_end;
	}

	protected override void Apply(float t) { m_subject.transform.localPosition = Interp(m_start, m_end, t); }
}

public class AnimateScale : EZAnimation
{
	private static readonly Dictionary<Transform, Vector3> s_originalScales = new Dictionary<Transform, Vector3>();
	private Vector3 m_start, m_end;

	static AnimateScale()
	{
		EngineHost.Resetting += s_originalScales.Clear;
	}

	public static AnimateScale Do(GameObject sub, ANIM_MODE mode, Vector3 dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate endDel)
	{
		return new AnimateScale { m_end = dest }.Setup<AnimateScale>(sub, mode, false, interp, dur, delay, startDel, endDel);
	}

	// By scales the object's first known scale, so "By 0" then "By 1" shrinks it and brings it back.
	protected override void Begin()
	{
		Transform t = m_subject.transform;
		m_start = t.localScale;
		if (m_mode != ANIM_MODE.By) return;
		Vector3 original;
		if (!s_originalScales.TryGetValue(t, out original)) s_originalScales[t] = original = t.localScale;
		m_end = Vector3.Scale(original, m_end);
	}

	protected override void Apply(float t) { m_subject.transform.localScale = Interp(m_start, m_end, t); }
}

public class FadeTextAlpha : EZAnimation
{
	private SpriteText m_text;
	private Color m_start, m_end;

	public static FadeTextAlpha Do(SpriteText text, ANIM_MODE mode, Color start, Color dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate endDel)
	{
		return new FadeTextAlpha { m_text = text, m_start = start, m_end = dest }.Setup<FadeTextAlpha>(text.gameObject, mode, true, interp, dur, delay, startDel, endDel);
	}

	protected override void Begin()
	{
		if (!m_hasStart) m_start = m_text.color;
		if (m_mode == ANIM_MODE.By) m_end = new Color(m_start.r + m_end.r, m_start.g + m_end.g, m_start.b + m_end.b, m_start.a + m_end.a);
	}

	protected override void Apply(float t)
	{
		m_text.SetColor(new Color(Interp(m_start.r, m_end.r, t), Interp(m_start.g, m_end.g, t), Interp(m_start.b, m_end.b, t), Interp(m_start.a, m_end.a, t)));
	}
}

public class EZAnimator : MonoBehaviour
{
	private static float s_timeScale = 1f;
	private static EZAnimator s_runner;
	private readonly List<EZAnimation> m_anims = new List<EZAnimation>();

	static EZAnimator()
	{
		EngineHost.Resetting += () => { s_timeScale = 1f; s_runner = null; };
	}

	public static float timeScale { get { return s_timeScale; } set { s_timeScale = value; } }

	// A new animation of one kind replaces the running one of that kind on the same object (no completion call).
	internal static void Add(EZAnimation anim)
	{
		if (s_runner == null) s_runner = new GameObject("EZAnimator").AddComponent<EZAnimator>();
		s_runner.m_anims.RemoveAll(a => a.GetType() == anim.GetType() && a.Subject == anim.Subject);
		s_runner.m_anims.Add(anim);
		s_runner.Advance(anim, 0f);
	}

	private void Advance(EZAnimation anim, float dt)
	{
		if (!m_anims.Contains(anim)) return;
		if (anim.Subject == null) m_anims.Remove(anim);
		else if (anim.Step(dt))
		{
			m_anims.Remove(anim);
			anim.End();
		}
	}

	private void Update()
	{
		float dt = Time.deltaTime * s_timeScale;
		foreach (EZAnimation anim in m_anims.ToArray())
			Advance(anim, dt);
	}
}
