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
			m_value = value;
			if (!value || transform.parent == null) return;
			Transform parent = transform.parent;
			for (int i = 0; i < parent.childCount; i++)
			{
				UIRadioBtn other = parent.GetChild(i).GetComponent<UIRadioBtn>();
				if (other != null && other != this && other.radioGroup == radioGroup) other.m_value = false;
			}
		}
	}

	protected override void OnTap() { Value = true; }
}

public class UIStateToggleBtn : AutoSpriteControlBase
{
	public string[] states = new string[0];
	public int defaultState;
	private int m_state = -1;

	public int StateNum { get { return m_state < 0 ? defaultState : m_state; } }

	public string StateName { get { return states != null && StateNum < states.Length ? states[StateNum] : ""; } }

	public void SetToggleState(int s)
	{
		if (states != null && s >= 0 && s < states.Length) m_state = s;
		else Debug.LogWarning("UIStateToggleBtn " + name + ": no state " + s);
	}

	public void SetToggleState(string stateName)
	{
		int i = states == null ? -1 : Array.IndexOf(states, stateName);
		if (i >= 0) m_state = i;
		else Debug.LogWarning("UIStateToggleBtn " + name + ": no state " + stateName);
	}

	protected override void OnTap() { if (states != null && states.Length > 0) m_state = (StateNum + 1) % states.Length; }
}

public class UISlider : AutoSpriteControlBase
{
	private float m_value;

	public float Value { get { return m_value; } set { m_value = Mathf.Clamp01(value); } }
}

public class UIProgressBar : AutoSpriteControlBase
{
	private float m_value;

	public float Value { get { return m_value; } set { m_value = Mathf.Clamp01(value); } }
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
