/*
 * Shows a status panel in multiplayer games. It shows a deploying message when OnPlayerIsReady
 * arrives, dismisses the panel at combat start and shows a disconnect message when the peer
 * disconnects. In single-player games or at game over it destroys the panel and itself. The static
 * IsShowing flag records whether the panel was brought in.
 */
using UnityEngine;
using System;

using Skahal;
using Skahal.Logging;
using Skahal.Localization;

[AddComponentMenu("iBattleships/Menu/MultiplayerStatusMenuController")]
public class MultiplayerStatusMenuController : SHMenuControllerBase 
{
	public UIPanel Panel;

	public SpriteText Message;
	public UIButton BackToMainMenu;

	public static bool IsShowing;

	private void Awake ()
	{
		IsShowing	= false;

		// In single player the panel and controller are destroyed before any handler is
		// subscribed, so nothing stays attached.
		if (LevelLoaderScript.Instance.GameMode == GameMode.SinglePlayer) {
			DestroyPanel ();
			return;
		}

		MessagesReceiverScript.Communicator.PeerDisconnected	+= HandleMessagesReceiverScriptCommunicatorPeerDisconnected;

		Messenger.Register (
			gameObject, "OnPlayerIsReady", "OnCombatStart", "OnGameOver"
		);
	}

	private void OnPlayerIsReady ()
	{
		Message.Text	=  Globalization.Texts.EnemyIsDeploying;

		ShowPanel ();
	}

	private void OnCombatStart ()
	{
		Panel.Dismiss ();
		IsShowing	= false;
	}

	private void OnGameOver ()
	{
		// Unsubscribing first stops the communicator from calling into this component after it is
		// destroyed.
		MessagesReceiverScript.Communicator.PeerDisconnected	-= HandleMessagesReceiverScriptCommunicatorPeerDisconnected;

		DestroyPanel ();
	}

	private void HandleMessagesReceiverScriptCommunicatorPeerDisconnected (object sender, EventArgs e)
	{
		// Any exception is logged as a warning. If GameObject.Find finds no PausePanel, the null
		// access throws before ShowPanel, and the panel stays hidden.
		try {
			Message.Text	=  Globalization.Texts.EnemyHasDisconnected;
			GameObject.Find ("PausePanel").SetActiveRecursively (false); // To avoid pause menu
			ShowPanel ();
		} catch (Exception ex) {
			SHLog.Warning ("HandleMessagesReceiverScriptCommunicatorPeerDisconnected: {0}", ex.Message);
		}
	}

	public void Quit ()
	{
		LoadingController.Instance.LoadMainMenu ();
	}

	protected override void Globalize ()
	{
		BackToMainMenu.Text = Globalization.Texts.BackToMainMenu;
	}

	private void ShowPanel ()
	{
		// Whatever panel the manager is currently showing is dismissed before this one is brought
		// in.
		UIPanelManager.instance.Dismiss ();
		Panel.BringIn ();

		IsShowing	= true;
	}

	private void DestroyPanel ()
	{
		Destroy (Panel.gameObject);
		Destroy (gameObject);
	}
}
