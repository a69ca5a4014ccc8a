/*
 * The link to the other player that the game uses, whatever the transport behind it.
 */
using System;
using UnityEngine;

public interface ICommunicator
{
	event EventHandler PeerConnected;
	event EventHandler PeerDisconnected;

	bool IsHost { get; }

	void Initialize (GameObject container);
	void SendMessage (string messageName, string messageValue);
	void CloseSession ();
	void ShowAvailablePeers ();
}
