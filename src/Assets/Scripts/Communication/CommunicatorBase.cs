using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

namespace iBattleships.Communication
{
	// What every transport shares: one TCP connection framed by MessageFraming; what it brings is queued by the
	// connection's thread and raised on the main thread by CommunicationPump (or DrainAll). The peer's messages go to
	// Receiver, else MessagesReceiverScript.Instance, as SendMessage(name, value).
	public abstract class CommunicatorBase : ICommunicator
	{
		#region Fields
		private const string MenuScene = "MainMenuScene";
		private static readonly List<CommunicatorBase> s_open = new List<CommunicatorBase> ();

		private readonly Queue<Action> m_queue = new Queue<Action> ();
		private readonly List<string> m_pending = new List<string> ();
		private TcpClient m_client;
		private StreamWriter m_writer;
		private int m_session;
		#endregion

		static CommunicatorBase ()
		{
			EngineHost.Resetting += () => Array.ForEach (OpenCommunicators, c => c.Close ());
		}

		#region ICommunicator
		public event EventHandler PeerConnected;
		public event EventHandler PeerDisconnected;

		public bool IsHost { get; private set; }

		// Starts a new use of the communicator: the listeners of the earlier ones (scenes gone) are dropped.
		public void Initialize (GameObject container)
		{
			PeerConnected = null;
			PeerDisconnected = null;
			CommunicationPump.Ensure ();
		}

		public virtual void SendMessage (string messageName, string messageValue)
		{
			if (IsConnected) {
				Write (messageValue == null ? new[] { messageName } : new[] { messageName, messageValue });
			}
		}

		// A peer just connected stays: connecting loads the board at once and the menus close their sessions on their
		// way out. Anywhere else (the board: quitting, game over) the session ends.
		public void CloseSession ()
		{
			if (!IsWaitingForBoard) {
				Close ();
			}
		}

		public virtual void ShowAvailablePeers ()
		{
		}
		#endregion

		#region Properties
		public bool IsConnected { get; private set; }

		public GameObject Receiver { get; set; }

		protected bool IsSessionOpen {
			get { lock (s_open) { return s_open.Contains (this); } }
		}

		private bool IsWaitingForBoard {
			get { return IsConnected && Application.loadedLevelName == MenuScene; }
		}

		private static CommunicatorBase[] OpenCommunicators {
			get { lock (s_open) { return s_open.ToArray (); } }
		}
		#endregion

		#region Main thread
		public static void DrainAll ()
		{
			Array.ForEach (OpenCommunicators, c => c.Drain ());
		}

		// Once the peer is connected in the menu, the rest waits for the board, whose scripts handle it.
		private void Drain ()
		{
			while (!IsWaitingForBoard) {
				Action action;
				lock (s_open) {
					if (m_queue.Count == 0) {
						return;
					}
					action = m_queue.Dequeue ();
				}
				action ();
			}
		}

		protected int BeginSession ()
		{
			Close ();
			CommunicationPump.Ensure ();
			lock (s_open) {
				s_open.Add (this);
				return m_session;
			}
		}

		protected virtual void Close ()
		{
			lock (s_open) {
				s_open.Remove (this);
				m_session++;
				if (m_client != null) {
					m_client.Close ();
				}
				m_client = null;
				m_writer = null;
				m_pending.Clear ();
				m_queue.Clear ();
			}
			IsConnected = false;
		}

		protected virtual void RaisePeerConnected (bool isHost)
		{
			IsHost = isHost;
			IsConnected = true;
			if (PeerConnected != null) {
				PeerConnected (this, EventArgs.Empty);
			}
		}

		protected void RaisePeerDisconnected ()
		{
			IsConnected = false;
			if (PeerDisconnected != null) {
				PeerDisconnected (this, EventArgs.Empty);
			}
		}

		protected void Write (params string[] fields)
		{
			string line = MessageFraming.Join (fields) + "\n";
			StreamWriter writer;
			lock (s_open) {
				writer = m_writer;
				if (writer == null) {
					m_pending.Add (line);
					return;
				}
			}
			try {
				writer.Write (line);
				writer.Flush ();
			} catch (IOException) {
			} catch (ObjectDisposedException) {
			}
		}

		private void Deliver (string name, string value)
		{
			GameObject target = Receiver;
			if (target == null && MessagesReceiverScript.Instance != null) {
				target = MessagesReceiverScript.Instance.gameObject;
			}

			if (target == null) {
				Debug.LogWarning ("No receiver for the enemy's message " + name);
			} else if (value == null) {
				target.SendMessage (name);
			} else {
				target.SendMessage (name, value);
			}
		}
		#endregion

		#region Connection threads
		// Queues an action for the main thread, unless its session has ended.
		protected void Post (int session, Action action)
		{
			lock (s_open) {
				if (session == m_session) {
					m_queue.Enqueue (action);
				}
			}
		}

		protected void PostMessage (int session, string name, string value)
		{
			Post (session, () => Deliver (name, value));
		}

		// Takes the connection for the session (closed when the session has ended meanwhile); a peer connects when isHost is given.
		protected void Open (TcpClient client, int session, bool? isHost)
		{
			lock (s_open) {
				if (session != m_session) {
					client.Close ();
					return;
				}
				m_client = client;
				m_writer = new StreamWriter (client.GetStream (), new UTF8Encoding (false));
				try {
					m_writer.Write (string.Concat (m_pending));
					m_writer.Flush ();
				} catch (IOException) {
				}
				m_pending.Clear ();
			}
			Run (() => Read (client, session));
			if (isHost.HasValue) {
				Post (session, () => RaisePeerConnected (isHost.Value));
			}
		}

		// Connects to "host" or "host:port" and opens the connection, or calls failed(reason) on the main thread.
		protected void Connect (int session, string address, int defaultPort, bool? isHost, Action<string> failed)
		{
			string host = (address ?? string.Empty).Trim ();
			int colon = host.LastIndexOf (':');
			int port;

			if (colon < 0 || host.IndexOf (':') != colon || !int.TryParse (host.Substring (colon + 1), out port)) {
				port = defaultPort;
			} else {
				host = host.Substring (0, colon);
			}

			Run (() => {
				TcpClient client = new TcpClient ();
				try {
					if (!client.ConnectAsync (host, port).Wait (TimeSpan.FromSeconds (10))) {
						throw new TimeoutException ("no answer");
					}
					Open (client, session, isHost);
				} catch (Exception ex) {
					client.Close ();
					string reason = (ex is AggregateException ? ex.GetBaseException () : ex).Message;
					Post (session, () => {
						Close ();
						failed (reason);
					});
				}
			});
		}

		protected void Run (ThreadStart work)
		{
			new Thread (work) { IsBackground = true, Name = GetType ().Name }.Start ();
		}

		private void Read (TcpClient client, int session)
		{
			try {
				StreamReader reader = new StreamReader (client.GetStream (), Encoding.UTF8);
				string line;
				while ((line = reader.ReadLine ()) != null) {
					Received (session, MessageFraming.Split (line));
				}
			} catch (IOException) {
			} catch (ObjectDisposedException) {
			}

			Post (session, () => {
				bool peerWasConnected = IsConnected;
				Close ();
				if (peerWasConnected) {
					RaisePeerDisconnected ();
				}
			});
		}

		protected virtual void Received (int session, string[] fields)
		{
			PostMessage (session, fields [0], fields.Length > 1 ? fields [1] : null);
		}
		#endregion
	}
}
