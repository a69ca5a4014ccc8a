/*
 * Connects each multiplayer menu choice to a transport. Each Show method closes the communicator's
 * current session, swaps the communication factory on MessagesReceiverScript, initializes the new
 * communicator against the multiplayer menu's game object and asks it to list peers. For every
 * transport except the GameCenter one, a PeerConnected event starts the multiplayer load through
 * LoadingController. The automatic GameCenter path instead hides all menu panels, shows the
 * loading panel and starts the load directly after initializing.
 */
using UnityEngine;
using System;
using iBattleships.Communication.GlobalServer;
using iBattleships.Communication.Lan;


namespace iBattleships.Menu.Strateties.Defaults
{
	public class DefaultMultiplayerMenuStrategy : IMenuStrategy, IMultiplayerMenuStrategy 
	{
		public DefaultMultiplayerMenuStrategy ()
		{
		}
		
		public void AutoLoadMultiplayerViaGameCenter ()
		{
			// This is the first moment doing this, so we disable all Menu Panels
			MenuSystemController.Instance.DisableAllPanels ();
			LoadingController.Instance.LoadingPanel.gameObject.SetActiveRecursively (true);
			InitializeCommunicationFactory (new GameCenterCommunicationFactory ());
			LoadingController.Instance.LoadMultiplayer ();	
		}
		
		public void ShowGameCenter ()
		{
			ShowAvailablePeers (new GameCenterCommunicationFactory ());
		}
		
		public void ShowBluetooth ()
		{
			ShowAvailablePeers (new BluetoothCommunicationFactory ());
		}	

		public void ShowGlobalServer ()
		{
			ShowAvailablePeers (new GlobalServerCommunicationFactory ());
		}

		public void ShowLan ()
		{
			ShowAvailablePeers (new LanCommunicationFactory ());
		}
		
		private void InitializeCommunicationFactory (ICommunicationFactory communicationFactory)
		{
			// Removing the handler before the factory changes detaches it from the outgoing
			// communicator, and because it is added again below, it cannot end up subscribed
			// twice.
			MessagesReceiverScript.Communicator.PeerConnected	-= HandleMessagesReceiverScriptCommunicatorPeerConnected;
			MessagesReceiverScript.ChangeCommunicationFactory (communicationFactory);
			MessagesReceiverScript.Communicator.Initialize (MultiplayerMenuController.Instance.gameObject);
			
			// With the GameCenter factory no handler is attached, so a connected peer does not
			// start the multiplayer load from here.
			if (!(communicationFactory is GameCenterCommunicationFactory)) {
				MessagesReceiverScript.Communicator.PeerConnected	+= HandleMessagesReceiverScriptCommunicatorPeerConnected;
			}
		}
		
		private void ShowAvailablePeers (ICommunicationFactory communicationFactory)
		{
			// The previous transport's session is closed before the factory is replaced.
			MessagesReceiverScript.Communicator.CloseSession ();
			
			InitializeCommunicationFactory (communicationFactory);
			MessagesReceiverScript.Communicator.ShowAvailablePeers ();
		}
		
		private void HandleMessagesReceiverScriptCommunicatorPeerConnected (object sender, EventArgs e)
		{
			LoadingController.Instance.LoadMultiplayer ();
		}
		
		/// <summary>
		/// Leaving the menu ends whatever session the chosen transport opened.
		/// </summary>
		public void HideMenu ()
		{
			MessagesReceiverScript.Communicator.CloseSession ();
		}

		#region IMenuStrategy

		public void Initialize ()
		{
			
		}

		public void Destroy ()
		{
			
		}

		#endregion		
	}
}
