// Stand-in for iBattleships' global server: counts players and games, matches two players looking for a game, relays their messages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

// One line per message: fields joined by tabs; backslash escapes tab (\t), newline (\n), return (\r) and itself.
// Player -> server: Info | Play, name, device | Msg, name[, value] | Leave.
// Server -> player: Info, availablePlayers, games | Game, enemyName, enemyDevice, 1 (host) or 0 | Msg, name[, value] | Gone.
public class GlobalServer
{
	#region Fields
	private class Player
	{
		public TcpClient Client;
		public StreamWriter Writer;
		public string Name = "", Device = "";
		public Player Enemy;
	}

	private readonly object m_lock = new object ();
	private readonly List<Player> m_players = new List<Player> ();
	private Player m_waiting;
	private TcpListener m_listener;
	#endregion

	#region Properties
	public int Port { get; private set; }
	public Action<string> Log;

	public int PlayersCount {
		get { lock (m_lock) { return m_players.Count; } }
	}

	public int GamesCount {
		get { lock (m_lock) { return m_players.FindAll (p => p.Enemy != null).Count / 2; } }
	}
	#endregion

	#region Start/Stop
	public static int PortFromSetting ()
	{
		string address = Environment.GetEnvironmentVariable ("IBATTLESHIPS_SERVER");
		int port;
		return address != null && address.Contains (":") && int.TryParse (address.Substring (address.LastIndexOf (':') + 1), out port) ? port : 25000;
	}

	public void Start (int port)
	{
		m_listener = new TcpListener (IPAddress.Loopback, port);
		m_listener.Start ();
		Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
		TcpListener listener = m_listener;
		new Thread (() => Accept (listener)) { IsBackground = true }.Start ();
	}

	public void Stop ()
	{
		m_listener.Stop ();
		lock (m_lock) {
			foreach (Player p in m_players) {
				p.Client.Close ();
			}
			m_players.Clear ();
			m_waiting = null;
		}
	}
	#endregion

	#region Players
	private void Accept (TcpListener listener)
	{
		try {
			while (true) {
				TcpClient client = listener.AcceptTcpClient ();
				Player p = new Player { Client = client, Writer = new StreamWriter (client.GetStream (), new UTF8Encoding (false)) };
				lock (m_lock) {
					m_players.Add (p);
				}
				Write ("player connected ({0} connected)", PlayersCount);
				new Thread (() => Serve (p)) { IsBackground = true }.Start ();
			}
		} catch (SocketException) {
		} catch (ObjectDisposedException) {
		}
	}

	private void Serve (Player p)
	{
		try {
			StreamReader reader = new StreamReader (p.Client.GetStream (), Encoding.UTF8);
			string line;
			while ((line = reader.ReadLine ()) != null) {
				Handle (p, Split (line));
			}
		} catch (IOException) {
		} catch (ObjectDisposedException) {
		}
		lock (m_lock) {
			Leave (p);
			m_players.Remove (p);
		}
		p.Client.Close ();
		Write ("player left ({0} connected)", PlayersCount);
	}

	private void Handle (Player p, string[] fields)
	{
		lock (m_lock) {
			switch (fields [0]) {
			case "Info":
				Send (p, "Info", m_players.FindAll (o => o.Enemy == null).Count.ToString (), (m_players.FindAll (o => o.Enemy != null).Count / 2).ToString ());
				break;
			case "Play":
				Leave (p);
				p.Name = fields.Length > 1 ? fields [1] : "";
				p.Device = fields.Length > 2 ? fields [2] : "";
				if (m_waiting == null || m_waiting == p) {
					m_waiting = p;
				} else {
					Player host = m_waiting;
					m_waiting = null;
					host.Enemy = p;
					p.Enemy = host;
					Send (host, "Game", p.Name, p.Device, "1");
					Send (p, "Game", host.Name, host.Device, "0");
					Write ("game: {0} vs {1}", host.Name, p.Name);
				}
				break;
			case "Msg":
				if (p.Enemy != null) {
					Send (p.Enemy, fields);
				}
				break;
			case "Leave":
				Leave (p);
				break;
			}
		}
	}

	private void Leave (Player p)
	{
		if (m_waiting == p) {
			m_waiting = null;
		}
		Player enemy = p.Enemy;
		if (enemy != null) {
			p.Enemy = null;
			enemy.Enemy = null;
			Send (enemy, "Gone");
			Write ("game over: {0} left", p.Name);
		}
	}

	private void Send (Player p, params string[] fields)
	{
		try {
			p.Writer.Write (Join (fields) + "\n");
			p.Writer.Flush ();
		} catch (IOException) {
		} catch (ObjectDisposedException) {
		}
	}

	private void Write (string format, params object[] args)
	{
		if (Log != null) {
			Log (string.Format (format, args));
		}
	}
	#endregion

	#region Framing
	public static string Join (params string[] fields)
	{
		return string.Join ("\t", Array.ConvertAll (fields, f => f.Replace ("\\", "\\\\").Replace ("\t", "\\t").Replace ("\n", "\\n").Replace ("\r", "\\r")));
	}

	public static string[] Split (string line)
	{
		return Array.ConvertAll (line.Split ('\t'), f => Regex.Replace (f, @"\\(.)", m => {
			char c = m.Groups [1].Value [0];
			return c == 't' ? "\t" : c == 'n' ? "\n" : c == 'r' ? "\r" : c.ToString ();
		}));
	}
	#endregion

	public static int Main (string[] args)
	{
		GlobalServer server = new GlobalServer { Log = Console.WriteLine };
		server.Start (PortFromSetting ());
		Console.WriteLine ("GlobalServer listening on 127.0.0.1:{0}", server.Port);
		new ManualResetEvent (false).WaitOne ();
		return 0;
	}
}
