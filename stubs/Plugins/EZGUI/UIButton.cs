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
			m_state = value ? CONTROL_STATE.NORMAL : CONTROL_STATE.DISABLED;
		}
	}

	public void SetControlState(CONTROL_STATE s) { m_state = s; }

	public void SetControlState(CONTROL_STATE s, bool suppressTransitions) { m_state = s; }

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
