// Replacement for the maker's framework (written from its callers): SHMenuControllerBase, a menu controller tied to its EZGUI panel.
using System.Reflection;
using UnityEngine;

public abstract class SHMenuControllerBase : MonoBehaviour
{
	#region Fields
	private bool m_started;
	private bool m_visible;
	private UIPanelBase m_panel;
	private string m_culture;
	#endregion

	public bool IsVisible
	{
		get { return m_visible; }
		set
		{
			if (value) MoveForward();
			else MoveBackward();
		}
	}

	#region Overridable members
	protected virtual void Initialize()
	{
	}

	protected virtual void Globalize()
	{
	}

	protected virtual void Show()
	{
	}

	protected virtual void Hide()
	{
	}
	#endregion

	#region Unity methods
	protected virtual void Start()
	{
		EnsureStarted();
	}

	protected virtual void Update()
	{
		EnsureStarted();
	}

	protected virtual void OnDestroy()
	{
		Unsubscribe();
	}
	#endregion

	#region Public methods
	public void MoveForward()
	{
		EnsureStarted();
		if (!m_visible)
		{
			m_visible = true;
			if (m_culture != SHGlobalization.CurrentCulture.Name)
			{
				m_culture = SHGlobalization.CurrentCulture.Name;
				Globalize();
			}
			Show();
		}
	}

	public void MoveBackward()
	{
		EnsureStarted();
		if (m_visible)
		{
			m_visible = false;
			Hide();
		}
	}
	#endregion

	#region Private methods
	private void EnsureStarted()
	{
		if (m_started)
		{
			return;
		}
		m_started = true;
		m_panel = FindPanel();
		UIPanelBase.BroughtIn += OnPanelBroughtIn;
		UIPanelBase.Dismissed += OnPanelDismissed;
		Initialize();
		m_culture = SHGlobalization.CurrentCulture.Name;
		Globalize();
		if (m_panel != null && m_panel.IsShowing)
		{
			MoveForward();
		}
	}

	// The panel the controller names in a public field, else the one it sits on (itself or an ancestor).
	private UIPanelBase FindPanel()
	{
		foreach (var field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			var panel = typeof(UIPanelBase).IsAssignableFrom(field.FieldType) ? field.GetValue(this) as UIPanelBase : null;
			if (panel != null)
			{
				return panel;
			}
		}
		for (var t = transform; t != null; t = t.parent)
		{
			var panel = t.GetComponent<UIPanelBase>();
			if (panel != null)
			{
				return panel;
			}
		}
		return null;
	}

	private void OnPanelBroughtIn(UIPanelBase panel)
	{
		if (this == null) Unsubscribe();
		else if (panel == m_panel) MoveForward();
	}

	private void OnPanelDismissed(UIPanelBase panel)
	{
		if (this == null) Unsubscribe();
		else if (panel == m_panel) MoveBackward();
	}

	private void Unsubscribe()
	{
		UIPanelBase.BroughtIn -= OnPanelBroughtIn;
		UIPanelBase.Dismissed -= OnPanelDismissed;
	}
	#endregion
}
