using System;
using System.Globalization;
using UnityEngine;

namespace iBattleships.Communication.GlobalServer
{
	// One connection to the global server (setting IBATTLESHIPS_SERVER, "host:port", default 127.0.0.1:25000), opened by
	// the first request: the lobby (GlobalServerClient), then the game's messages relayed to the enemy.
	// Player -> server: Info | Play, name, device | Msg, name[, value].  Server -> player: Info, available players, games |
	// Game, enemy name, enemy device, 1 (host) or 0 | Msg, name[, value] | Gone (the enemy left).
	public class GlobalServerCommunicator : CommunicatorBase
	{
		private static GlobalServerCommunicator s_instance;

		public GlobalServerCommunicator ()
		{
			Client = new GlobalServerClient (this);
		}

		#region Properties
		public static GlobalServerCommunicator Instance {
			get { return s_instance ?? (s_instance = new GlobalServerCommunicator ()); }
		}

		public static string Address {
			get { return Environment.GetEnvironmentVariable ("IBATTLESHIPS_SERVER") ?? "127.0.0.1:25000"; }
		}

		public GlobalServerClient Client { get; private set; }
		#endregion

		#region Messages
		public override void SendMessage (string messageName, string messageValue)
		{
			if (IsConnected) {
				Write (messageValue == null ? new[] { "Msg", messageName } : new[] { "Msg", messageName, messageValue });
			}
		}

		internal void Request (params string[] fields)
		{
			if (!IsSessionOpen) {
				string address = Address;
				Connect (BeginSession (), address, 25000, null, reason => Debug.LogWarning (string.Format ("Could not reach the global server at {0}: {1}", address, reason)));
			}
			Write (fields);
		}

		protected override void Received (int session, string[] fields)
		{
			switch (fields [0]) {
			case "Info":
				Post (session, () => Client.RaiseServerInfoReceived (int.Parse (fields [1], CultureInfo.InvariantCulture), int.Parse (fields [2], CultureInfo.InvariantCulture)));
				break;
			case "Game":
				Post (session, () => {
					Client.RaiseGameCreated (fields [1], fields [2]);
					RaisePeerConnected (fields [3] == "1");
				});
				break;
			case "Msg":
				PostMessage (session, fields [1], fields.Length > 2 ? fields [2] : null);
				break;
			case "Gone":
				Post (session, RaisePeerDisconnected);
				break;
			}
		}
		#endregion
	}
}
