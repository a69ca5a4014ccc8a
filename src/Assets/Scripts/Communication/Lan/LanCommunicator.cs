using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

namespace iBattleships.Communication.Lan
{
	// TCP on the local network: the host listens on the LAN port (setting IBATTLESHIPS_LAN_PORT, default 25001),
	// the other joins the host's address ("address" or "address:port").
	public class LanCommunicator : CommunicatorBase
	{
		#region Fields
		private static LanCommunicator s_instance;
		private TcpListener m_listener;
		#endregion

		#region Properties
		public static LanCommunicator Instance {
			get { return s_instance ?? (s_instance = new LanCommunicator ()); }
		}

		public static int Port {
			get {
				int port;
				return int.TryParse (Environment.GetEnvironmentVariable ("IBATTLESHIPS_LAN_PORT"), out port) ? port : 25001;
			}
		}
		#endregion

		#region Public methods
		public void HostCombat ()
		{
			int session = BeginSession ();
			int port = Port;
			TcpListener listener = new TcpListener (IPAddress.Any, port);

			try {
				listener.Start ();
			} catch (SocketException ex) {
				Close ();
				Fail (string.Format ("Could not host a combat on port {0}: {1}", port, ex.Message), true);
				return;
			}

			m_listener = listener;
			Debug.Log (string.Format ("LAN: waiting for the enemy on port {0}.", port));

			Run (() => {
				try {
					TcpClient client = listener.AcceptTcpClient ();
					listener.Stop ();
					Open (client, session, true);
				} catch (Exception) {
					// Stopped: the session was closed.
				}
			});
		}

		public void JoinCombat (string address)
		{
			Connect (BeginSession (), address, Port, false, reason => Fail (string.Format ("Could not connect to the enemy at {0}: {1}", address, reason), false));
		}
		#endregion

		#region Private methods
		protected override void Close ()
		{
			if (m_listener != null) {
				m_listener.Stop ();
				m_listener = null;
			}
			base.Close ();
		}

		// The LAN menu has no text of its own for it: its status label says so and its button comes back to retry.
		private void Fail (string reason, bool hosting)
		{
			Debug.LogWarning (reason);

			LanMenuController menu = LanMenuController.Instance;
			if (menu != null && menu.StatusLabel != null) {
				UIButton button = hosting ? menu.HostCombatButton : menu.JoinCombatButton;
				menu.StatusLabel.Text = reason;
				button.Hide (false);
				button.controlIsEnabled = true;
			}
		}
		#endregion
	}
}
