// Stand-in for the device's peer-to-peer service (Bluetooth / Game Center peer sessions): loopback TCP on this machine.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

// The first side that looks for a peer waits for it (listens: IsHost), the second finds it (connects).
public class PeerServiceSearch
{
	#region Fields
	private volatile bool m_cancelled;
	private TcpListener m_listener;
	#endregion

	public static int Port {
		get {
			int port;
			return int.TryParse (Environment.GetEnvironmentVariable ("IBATTLESHIPS_PEER_PORT"), out port) ? port : 25002;
		}
	}

	public PeerServiceSearch (Action<TcpClient, bool> found) : this (Port, found)
	{
	}

	public PeerServiceSearch (int port, Action<TcpClient, bool> found)
	{
		new Thread (() => Run (port, found)) { IsBackground = true, Name = "PeerService" }.Start ();
	}

	public void Cancel ()
	{
		m_cancelled = true;
		TcpListener listener = m_listener;
		if (listener != null) {
			listener.Stop ();
		}
	}

	private void Run (int port, Action<TcpClient, bool> found)
	{
		while (!m_cancelled) {
			TcpClient client = new TcpClient ();
			try {
				client.Connect (IPAddress.Loopback, port);
				Found (client, false, found);
				return;
			} catch (SocketException) {
				client.Close ();
			}
			try {
				m_listener = new TcpListener (IPAddress.Loopback, port);
				m_listener.Start ();
				if (!m_cancelled) {
					client = m_listener.AcceptTcpClient ();
					m_listener.Stop ();
					Found (client, true, found);
					return;
				}
				m_listener.Stop ();
			} catch (SocketException) {
				Thread.Sleep (50);
			} catch (ObjectDisposedException) {
			}
		}
	}

	private void Found (TcpClient client, bool isHost, Action<TcpClient, bool> found)
	{
		if (m_cancelled) {
			client.Close ();
		} else {
			found (client, isHost);
		}
	}
}
