// Stand-in for EZGUI (Above and Beyond Software): UIPanelBase, UIPanel and UIPanelManager.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UIPanelBase : MonoBehaviour, IUIContainer, IUIObject
{
	public static event Action<UIPanelBase> BroughtIn;
	public static event Action<UIPanelBase> Dismissed;

	public bool deactivateAllOnDismiss;
	private bool m_enabled = true;
	private bool m_homeKnown;
	private Vector3 m_home;
	private bool m_showing;

	public bool controlIsEnabled { get { return m_enabled; } set { m_enabled = value; } }

	public bool IsShowing { get { return m_showing; } }

	private void KeepHome()
	{
		if (m_homeKnown) return;
		m_homeKnown = true;
		m_home = transform.localPosition;
	}

	public virtual void BringIn()
	{
		KeepHome();
		UIPanelManager manager = UIPanelManager.Of(transform.parent);
		if (manager != null) manager.Entering(this);
		// Here the panel moves at once to its parent's origin and activates, and Dismiss puts it
		// back at once, whereas EZGUI plays the panel's bring-in and dismiss transitions.
		transform.localPosition = Vector3.zero;
		if (deactivateAllOnDismiss) gameObject.SetActiveRecursively(true);
		else gameObject.active = true;
		m_showing = true;
		EngineHost.Output("panel " + name);
		EZGUIHost.Quiet = true;
		try { if (BroughtIn != null) BroughtIn(this); }
		finally { EZGUIHost.Quiet = false; }
		PrintPending = true;
	}

	// Its texts are printed once, as the frame shows them, after what its controllers set when it came in.
	internal bool PrintPending;

	private void LateUpdate()
	{
		if (!PrintPending) return;
		PrintPending = false;
		if (m_showing) EZGUIHost.PrintTexts(transform);
	}

	public virtual void Dismiss()
	{
		KeepHome();
		UIPanelManager manager = UIPanelManager.Of(transform.parent);
		if (manager != null) manager.Leaving(this);
		transform.localPosition = m_home;
		m_showing = false;
		PrintPending = false;
		if (deactivateAllOnDismiss) gameObject.SetActiveRecursively(false);
		if (Dismissed != null) Dismissed(this);
	}
}

public class UIPanel : UIPanelBase
{
}

public class UIPanelManager : MonoBehaviour, IUIContainer
{
	private static UIPanelManager s_instance;

	public UIPanelBase initialPanel;
	private readonly List<UIPanelBase> m_history = new List<UIPanelBase>();
	private UIPanelBase m_current;

	static UIPanelManager()
	{
		EngineHost.Resetting += () => s_instance = null;
	}

	public static UIPanelManager instance { get { return s_instance; } }

	public UIPanelBase CurrentPanel { get { return m_current; } }

	internal static UIPanelManager Of(Transform t)
	{
		for (; t != null; t = t.parent)
		{
			UIPanelManager m = t.GetComponent<UIPanelManager>();
			if (m != null) return m;
		}
		return null;
	}

	private void Awake() { s_instance = this; }

	private void Start() { if (initialPanel != null) initialPanel.BringIn(); }

	private void OnDestroy() { if (s_instance == this) s_instance = null; }

	public UIPanelBase GetPanel(string panelName) { return Find(transform, panelName); }

	private static UIPanelBase Find(Transform t, string panelName)
	{
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			UIPanelBase p = child.GetComponent<UIPanelBase>();
			if (p == null) p = Find(child, panelName);
			if (p != null && p.name == panelName) return p;
		}
		return null;
	}

	public void BringIn(string panelName)
	{
		UIPanelBase p = GetPanel(panelName);
		if (p == null) Debug.LogError("UIPanelManager " + name + ": no panel " + panelName);
		else p.BringIn();
	}

	public void BringInImmediate(string panelName) { BringIn(panelName); }

	public void Dismiss() { if (m_current != null) m_current.Dismiss(); }

	public void MoveBack()
	{
		if (m_history.Count < 2) return;
		m_history.RemoveAt(m_history.Count - 1);
		m_history[m_history.Count - 1].BringIn();
	}

	internal void Entering(UIPanelBase p)
	{
		m_history.RemoveAll(h => h == null);
		if (m_current != null && m_current != p) m_current.Dismiss();
		m_current = p;
		int i = m_history.IndexOf(p);
		if (i >= 0) m_history.RemoveRange(i + 1, m_history.Count - i - 1);
		else m_history.Add(p);
	}

	internal void Leaving(UIPanelBase p) { if (m_current == p) m_current = null; }
}
