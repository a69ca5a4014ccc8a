// Stand-in for EZGUI (Above and Beyond Software): UIRadioBtn, UIStateToggleBtn, UISlider, UIProgressBar, UITextField.
using System;
using UnityEngine;

public class UIRadioBtn : AutoSpriteControlBase
{
	public int radioGroup;
	private bool m_value;

	public bool Value
	{
		get { return m_value; }
		set
		{
			bool changed = m_value != value;
			m_value = value;
			if (changed && value) StateChanged();
			if (!value || transform.parent == null) return;
			Transform parent = transform.parent;
			for (int i = 0; i < parent.childCount; i++)
			{
				UIRadioBtn other = parent.GetChild(i).GetComponent<UIRadioBtn>();
				if (other != null && other != this && other.radioGroup == radioGroup) other.m_value = false;
			}
		}
	}

	public override string State { get { return m_value ? "on" : null; } }

	protected override void OnTap() { Value = true; }
}

public class UIStateToggleBtn : AutoSpriteControlBase
{
	public string[] states = new string[0];
	public int defaultState;
	private int m_state = -1;

	public int StateNum { get { return m_state < 0 ? defaultState : m_state; } }

	public string StateName { get { return states != null && StateNum < states.Length ? states[StateNum] : ""; } }

	public override string State { get { return StateName; } }

	public void SetToggleState(int s)
	{
		if (states != null && s >= 0 && s < states.Length) { m_state = s; StateChanged(); }
		else Debug.LogWarning("UIStateToggleBtn " + name + ": no state " + s);
	}

	public void SetToggleState(string stateName)
	{
		int i = states == null ? -1 : Array.IndexOf(states, stateName);
		if (i >= 0) { m_state = i; StateChanged(); }
		else Debug.LogWarning("UIStateToggleBtn " + name + ": no state " + stateName);
	}

	protected override void OnTap() { if (states != null && states.Length > 0) SetToggleState((StateNum + 1) % states.Length); }
}

public class UISlider : AutoSpriteControlBase
{
	private float m_value;

	public float Value { get { return m_value; } set { SetValue(ref m_value, value); } }

	// A finger dragging the knob to a value (not EZGUI API).
	public void Slide(float value)
	{
		if (!AcceptsInput) return;
		Value = value;
		Activate();
	}

	public override string State { get { return m_value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture); } }
}

public class UIProgressBar : AutoSpriteControlBase
{
	private float m_value;
	private string m_shown = "0";
	private int m_setFrame;

	public float Value { get { return m_value; } set { m_value = Mathf.Clamp01(value); m_setFrame = Time.frameCount; } }

	public override string State { get { return m_value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture); } }

	// The host prints a bar's value once it settles (a frame without a new value), not each step of an animation.
	void LateUpdate()
	{
		if (m_setFrame < Time.frameCount && State != m_shown) { m_shown = State; StateChanged(); }
	}
}

public class UITextField : AutoSpriteControlBase
{
	public int maxLength;

	public override void Tap()
	{
	}

	public void TypeText(string typed)
	{
		if (!AcceptsInput) return;
		typed = typed ?? "";
		Text = maxLength > 0 && typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
		Activate();
	}
}
