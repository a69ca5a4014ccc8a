// Stand-in for EZGUI (Above and Beyond Software): AutoSpriteControlBase (Tap is the host's finger, not EZGUI API).
using UnityEngine;

public abstract class AutoSpriteControlBase : AutoSpriteBase, IUIObject
{
	public string text = "";
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	public AudioSource soundOnClick;
	protected bool m_controlIsEnabled = true;
	protected EZValueChangedDelegate changeDelegate;

	public virtual string Text
	{
		get { return text; }
		set
		{
			text = value ?? "";
			EZGUIHost.TextSet(this, m_hidden, text);
		}
	}

	public virtual bool controlIsEnabled { get { return m_controlIsEnabled; } set { m_controlIsEnabled = value; } }

	// What a player sees of the control besides its text (a value, a state); null when nothing.
	public virtual string State { get { return null; } }

	protected void StateChanged() { EZGUIHost.StateSet(this); }

	protected void SetValue(ref float field, float value)
	{
		string shown = State;
		field = Mathf.Clamp01(value);
		if (State != shown) StateChanged();
	}

	public void SetValueChangedDelegate(EZValueChangedDelegate del) { changeDelegate = del; }

	protected virtual bool AcceptsInput
	{
		get { return controlIsEnabled && !IsHidden() && EZGUIHost.IsActive(gameObject); }
	}

	public virtual void Tap()
	{
		if (!AcceptsInput) return;
		OnTap();
		Activate();
	}

	protected virtual void OnTap()
	{
	}

	protected void Activate()
	{
		EZGUIHost.Invoke(scriptWithMethodToInvoke, methodToInvoke);
		if (changeDelegate != null) changeDelegate(this);
	}
}
