/*
 * Runs the ship deployment screen. When the player's board starts, manual deployment begins.
 * Buttons redeploy the armada, rotate the ship being placed and start combat. A coroutine checks
 * every 0.1 seconds whether the current ship can rotate and enables the Rotate button accordingly.
 */
using UnityEngine;
using System.Collections;

using Skahal;
using Skahal.Localization;

[AddComponentMenu("iBattleships/Menu/StartCombatMenuController")]
public class StartCombatMenuController : SHMenuControllerBase 
{
	public UIPanelManager PanelManager;
    
	public UIButton RedeployButton;
    public UIButton RotateButton;
    public UIButton StartButton;

	protected override void Initialize ()
	{
		Messenger.Register (gameObject, "OnBoardStarted");

		// The coroutine ends once PlayerScript reports the player ready.
		StartCoroutine (CheckCanRotateCurrentDeployingShip ());
	}

	private void OnBoardStarted (bool isPlayerBoard)
	{
		if (isPlayerBoard) {
			BoardScript.PlayerBoardScript.StartManualDeploy ();
        }
	}

	protected override void Globalize ()
	{
		ITextGlobalization i18n	= Globalization.Texts;
		RedeployButton.Text		= i18n.RedeployShips;
		RotateButton.Text		= i18n.RotateShip;
		StartButton.Text		= i18n.StartCombat;
	}

	public void Redeploy ()
	{
		BoardScript.PlayerBoardScript.RedeployArmada ();
	}

	public void Rotate ()
	{
		BoardScript.PlayerBoardScript.RotateShipInManualDeploy ();
	}

    private IEnumerator CheckCanRotateCurrentDeployingShip ()
    {
        while (!PlayerScript.Instance.IsReady) {
			RotateButton.controlIsEnabled	= BoardScript.PlayerBoardScript.CanRotateCurrentDeployingShip ();
			yield return new WaitForSeconds (0.1f);
		}
	}

	public void StartCombat ()
	{
		// The panel is dismissed before combat starts.
		UIPanelManager.instance.Dismiss ();
		PlayerScript.Instance.StartCombat ();
	}
}
