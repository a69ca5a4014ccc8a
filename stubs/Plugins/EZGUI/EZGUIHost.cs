// Stand-in for EZGUI (Above and Beyond Software): interfaces, delegates and the host's output helpers (Path is not EZGUI API).
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

/// <summary>
/// Only controlIsEnabled is declared here; EZGUI's IUIObject also carries members such as
/// SetValueChangedDelegate and its container.
/// </summary>
public interface IUIObject
{
	bool controlIsEnabled { get; set; }
}

/// <summary>
/// Empty here, while EZGUI's IUIContainer declares members for adding and removing child controls.
/// </summary>
public interface IUIContainer
{
}

public delegate void EZValueChangedDelegate(IUIObject obj);

public static class EZGUIHost
{
	public static string Path(Transform t)
	{
		string path = t.name;
		for (Transform p = t.parent; p != null; p = p.parent)
			path = p.name + "/" + path;
		return path;
	}

	// Active and on no panel away from the screen (a dismissed panel that does not deactivate itself stays active).
	internal static bool IsActive(GameObject go)
	{
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			UIPanelBase panel = t.GetComponent<UIPanelBase>();
			if (!t.gameObject.active || (panel != null && !panel.IsShowing)) return false;
		}
		return true;
	}

	// Texts set while a panel comes in are printed once with the panel.
	internal static bool Quiet;

	static bool Pending(Transform t)
	{
		for (; t != null; t = t.parent)
		{
			UIPanelBase panel = t.GetComponent<UIPanelBase>();
			if (panel != null && panel.PrintPending) return true;
		}
		return false;
	}

	internal static void TextSet(Component c, bool hidden, string text)
	{
		if (!hidden && !Quiet && !EngineHost.Composing && IsActive(c.gameObject) && !Pending(c.transform))
			EngineHost.Output("text " + Path(c.transform) + ": " + text + Decoration(c as AutoSpriteControlBase));
	}

	internal static void StateSet(AutoSpriteControlBase c)
	{
		if (!c.IsHidden() && !Quiet && !EngineHost.Composing && IsActive(c.gameObject))
			EngineHost.Output("state " + Path(c.transform) + ": " + (c.State ?? "enabled"));
	}

	static string Decoration(AutoSpriteControlBase c)
	{
		return c == null || c.State == null ? "" : " [" + c.State + "]";
	}

	internal static void PrintTexts(Transform t)
	{
		if (!t.gameObject.active) return;
		AutoSpriteControlBase control = t.GetComponent<AutoSpriteControlBase>();
		if (control != null && !control.IsHidden() && (!string.IsNullOrEmpty(control.Text) || control.State != null))
			EngineHost.Output("text " + Path(t) + ": " + control.Text + Decoration(control));
		SpriteText label = t.GetComponent<SpriteText>();
		if (label != null && !label.IsHidden() && !string.IsNullOrEmpty(label.Text))
			EngineHost.Output("text " + Path(t) + ": " + label.Text);
		for (int i = 0; i < t.childCount; i++)
			PrintTexts(t.GetChild(i));
	}

	internal static void Invoke(MonoBehaviour script, string method)
	{
		if (script == null || string.IsNullOrEmpty(method)) return;
		for (Type type = script.GetType(); type != null; type = type.BaseType)
		{
			MethodInfo m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (m == null) continue;
			try { m.Invoke(m.IsStatic ? null : script, null); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			return;
		}
		Debug.LogError("EZGUI: " + script.GetType().Name + " has no method " + method + "()");
	}
}
