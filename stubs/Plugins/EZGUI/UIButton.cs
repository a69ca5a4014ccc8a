// Stand-in for EZGUI (Above and Beyond Software): UIButton and UIBtnChangePanel.
using UnityEngine;

public class UIButton : AutoSpriteControlBase
{
	public enum CONTROL_STATE { NORMAL, OVER, ACTIVE, DISABLED }

	private CONTROL_STATE m_state = CONTROL_STATE.NORMAL;

	public CONTROL_STATE controlState { get { return m_state; } }

	public override bool controlIsEnabled
	{
		get { return m_controlIsEnabled; }
		set
		{
			m_controlIsEnabled = value;
			SetControlState(value ? CONTROL_STATE.NORMAL : CONTROL_STATE.DISABLED);
		}
	}

	public override string State { get { return m_state == CONTROL_STATE.DISABLED ? "disabled" : null; } }

	public void SetControlState(CONTROL_STATE s)
	{
		bool changed = (s == CONTROL_STATE.DISABLED) != (m_state == CONTROL_STATE.DISABLED);
		m_state = s;
		if (changed) StateChanged();
	}

	/// <summary>
	/// suppressTransitions is ignored here, and no state plays any transition; in EZGUI the flag
	/// skips the new state's transition animation.
	/// </summary>
	public void SetControlState(CONTROL_STATE s, bool suppressTransitions) { SetControlState(s); }

	protected override bool AcceptsInput
	{
		get { return base.AcceptsInput && m_state != CONTROL_STATE.DISABLED; }
	}
}

public class UIBtnChangePanel : UIButton
{
	public enum ChangeType { BringIn, BringInImmediate, Dismiss, MoveBack }

	public UIPanelManager panelManager;
	public ChangeType changeType = ChangeType.BringIn;
	public string panel = "";

	protected override void OnTap()
	{
		UIPanelManager manager = panelManager != null ? panelManager : UIPanelManager.Of(transform);
		if (manager == null) manager = UIPanelManager.instance;
		if (manager == null)
		{
			Debug.LogError("UIBtnChangePanel " + name + ": no UIPanelManager");
			return;
		}
		switch (changeType)
		{
			case ChangeType.Dismiss: manager.Dismiss(); break;
			case ChangeType.MoveBack: manager.MoveBack(); break;
			default: manager.BringIn(panel); break;
		}
	}
}
