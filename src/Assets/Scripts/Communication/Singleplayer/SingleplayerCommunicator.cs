/*
 * Implements the communicator interface for solo play: every method body is empty, and this class
 * never raises either peer event.
 */
using System;
using UnityEngine;
using Skahal.Logging;

public class SingleplayerCommunicator : ICommunicator {

    public event EventHandler PeerConnected;
    public event EventHandler PeerDisconnected;
    
    #region ICommunicator implementation
    public void Initialize(GameObject container)
    {
    }

    public void SendMessage(string messageName, string messageValue)
    {
    }

    public void CloseSession() {
    }
    
    public void ShowAvailablePeers() {
    }

    /// <summary>
    /// Constant true, so the one local player is reported as host.
    /// </summary>
    public bool IsHost {
        get {
            return true;
        }
    }
    #endregion
}
