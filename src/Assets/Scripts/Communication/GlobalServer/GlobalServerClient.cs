/*
 * Lets the game ask the global server for its lobby counts and for a game, and hands the server's
 * answers back as events. Requests go out through the shared GlobalServerCommunicator, whose
 * Request opens the connection on first use. The communicator's Received queues each answer for
 * the main thread, which then calls RaiseServerInfoReceived or RaiseGameCreated here.
 */
using System;
using UnityEngine;

namespace iBattleships.Communication.GlobalServer
{
	public class GlobalServerPlayer
	{
		public string Name { get; internal set; }
		public string Device { get; internal set; }
	}

	public class GlobalServerInfoReceivedEventArgs : EventArgs
	{
		public int AvailablePlayersCount { get; internal set; }
		public int GamesCount { get; internal set; }
	}

	public class GlobalServerGameCreatedEventArgs : EventArgs
	{
		public GlobalServerPlayer Enemy { get; internal set; }
	}

	// The server's lobby: its counts, and a game with the next player looking for one. Talks through its communicator.
	public class GlobalServerClient
	{
		private readonly GlobalServerCommunicator m_communicator;

		/// <summary>
		/// Only the communicator's constructor builds one, so each communicator has exactly one
		/// client.
		/// </summary>
		internal GlobalServerClient (GlobalServerCommunicator communicator)
		{
			m_communicator = communicator;
		}

		public event EventHandler<GlobalServerInfoReceivedEventArgs> ServerInfoReceived;
		public event EventHandler<GlobalServerGameCreatedEventArgs> GameCreated;

		/// <summary>
		/// Reading it creates the shared GlobalServerCommunicator on first use.
		/// </summary>
		public static GlobalServerClient Instance {
			get { return GlobalServerCommunicator.Instance.Client; }
		}

		#region Public methods
		public void RefreshServerInfo ()
		{
			m_communicator.Request ("Info");
		}

		public void CreateGame ()
		{
			// Goes out as the fields Play, name, device; the server answers with a Game line once
			// an enemy is matched.
			m_communicator.Request ("Play", PlayerInfo.Name, SystemInfo.deviceName);
		}
		#endregion

		#region Internal methods
		internal void RaiseServerInfoReceived (int availablePlayersCount, int gamesCount)
		{
			if (ServerInfoReceived != null) {
				ServerInfoReceived (this, new GlobalServerInfoReceivedEventArgs { AvailablePlayersCount = availablePlayersCount, GamesCount = gamesCount });
			}
		}

		/// <summary>
		/// The communicator calls this before RaisePeerConnected, so GameCreated listeners learn
		/// the enemy before PeerConnected fires.
		/// </summary>
		internal void RaiseGameCreated (string enemyName, string enemyDevice)
		{
			if (GameCreated != null) {
				GameCreated (this, new GlobalServerGameCreatedEventArgs { Enemy = new GlobalServerPlayer { Name = enemyName, Device = enemyDevice } });
			}
		}
		#endregion
	}
}
