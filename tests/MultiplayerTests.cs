/*
 * Exercises the network communicators over loopback: a LAN host and joiner, a global server
 * matching two players, peer-service sides, and the message formats through the game's own
 * serializers. Side wraps one communicator, counts its connect and disconnect events, and routes
 * received messages to an Inbox, which records name and value pairs in arrival order. SetUp resets
 * EngineHost and captures its output; TearDown stops any server, restores the single-player
 * factory and clears the player, the stored name and the environment variables that set ports and
 * the server address. Until runs EngineHost frames, which deliver what the connections brought,
 * for up to five seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using iBattleships.Communication;
using iBattleships.Communication.GlobalServer;
using iBattleships.Communication.Lan;
using iBattleships.Communication.PeerService;
using iBattleships.Versioning;
using NUnit.Framework;
using UnityEngine;

[TestFixture]
public class MultiplayerTests
{
	// What the other side sends, as it comes in through SendMessage(name[, value]).
	class Inbox : MonoBehaviour
	{
		/// <summary>
		/// Messages without a value are recorded with null.
		/// </summary>
		public readonly List<(string, string)> Got = new List<(string, string)> ();
		void UpdateEnemyBoard (string value) { Got.Add (("UpdateEnemyBoard", value)); }
		void OnEnemyNameDefined (string value) { Got.Add (("OnEnemyNameDefined", value)); }
		void OnEnemyPlayed () { Got.Add (("OnEnemyPlayed", null)); }
		void OnEnemyIsReady () { Got.Add (("OnEnemyIsReady", null)); }
	}

	// One player's communicator, used as the menus use it, with what it raised and received.
	class Side<T> where T : CommunicatorBase
	{
		public readonly T C;
		/// <summary>
		/// Each Side gets its own GameObject, which the constructor sets as the communicator's
		/// Receiver.
		/// </summary>
		public readonly Inbox Inbox = new GameObject ("Inbox").AddComponent<Inbox> ();
		public int Connected, Disconnected;

		public Side (ICommunicator communicator)
		{
			// The cast throws if the communicator is not a T.
			C = (T)communicator;
			C.Initialize (null);
			C.PeerConnected += (s, e) => Connected++;
			C.PeerDisconnected += (s, e) => Disconnected++;
			C.Receiver = Inbox.gameObject;
		}
	}

	// Stands for the transport in the format test: keeps what the game sends.
	class Outbox : ICommunicationFactory, ICommunicator
	{
		public readonly List<(string, string)> Sent = new List<(string, string)> ();
		public event EventHandler PeerConnected, PeerDisconnected;
		public bool IsHost => true;
		public ICommunicator CreateCommunicator () => this;
		public IVoiceChat CreateVoiceChat () => new SingleplayerVoiceChat ();
		public void SendMessage (string name, string value) => Sent.Add ((name, value));
		public void Initialize (GameObject container) { }
		public void CloseSession () { }
		public void ShowAvailablePeers () { }
	}

	private List<string> m_output;
	private GlobalServer m_server;

	[SetUp]
	public void StartClean ()
	{
		EngineHost.Reset ();
		m_output = new List<string> ();
		// Every engine output line goes into m_output for the tests to search.
		EngineHost.Output = m_output.Add;
	}

	[TearDown]
	public void CloseEverything ()
	{
		EngineHost.Reset ();
		// m_server is null when the test started no server.
		m_server?.Stop ();
		MessagesReceiverScript.ChangeCommunicationFactory (new SingleplayerCommunicationFactory ());
		PlayerScript.Instance = null;
		PlayerPrefs.DeleteKey ("PlayerInfo_Name");
		Array.ForEach (new[] { "IBATTLESHIPS_LAN_PORT", "IBATTLESHIPS_SERVER", "IBATTLESHIPS_PEER_PORT" }, s => Environment.SetEnvironmentVariable (s, null));
	}

	[Test]
	public void LanHostAndJoinerConnectExchangeMessagesIntactAndSeeTheOtherLeave ()
	{
		// A free port, so the test does not clash with a listener already running.
		Environment.SetEnvironmentVariable ("IBATTLESHIPS_LAN_PORT", FreePort ().ToString ());
		var host = new Side<LanCommunicator> (new LanCommunicator ());
		var joiner = new Side<LanCommunicator> (new LanCommunicationFactory ().CreateCommunicator ());
		host.C.HostCombat ();
		joiner.C.JoinCombat ("127.0.0.1:" + LanCommunicator.Port);
		Until (() => host.Connected == 1 && joiner.Connected == 1, "both sides connected");
		Assert.AreEqual ((true, false), (host.C.IsHost, joiner.C.IsHost));

		// The board in its wire form: '_' separates positions, rotations and bonuses, '|'
		// separates entries and ';' separates fields, and it includes exponent notation.
		const string board = "1.5;0;-2.25|-1.2E-05;0;3_0;0.70710677;0;0.70710677|0;0;0;1_2;5=RadarBonus|0;8=MultiFireBonus";
		// The name holds a tab, a newline, a carriage return, ';', '=', '_', '|' and backslash
		// sequences, so it checks that separators and escapes arrive unchanged.
		const string name = "Tab\there, new\nline; a=b_c|d \\t\\n\\ \r";
		joiner.C.SendMessage ("UpdateEnemyBoard", board);
		joiner.C.SendMessage ("OnEnemyNameDefined", name);
		// A null value must arrive as null, not as an empty string.
		host.C.SendMessage ("OnEnemyPlayed", null);
		Until (() => host.Inbox.Got.Count == 2 && joiner.Inbox.Got.Count == 1, "the messages");
		// Each side receives the messages in the order they were sent.
		CollectionAssert.AreEqual (new[] { ("UpdateEnemyBoard", board), ("OnEnemyNameDefined", name) }, host.Inbox.Got);
		CollectionAssert.AreEqual (new[] { ("OnEnemyPlayed", (string)null) }, joiner.Inbox.Got);

		host.C.CloseSession ();
		// Only the side left behind sees a disconnect; the closing host does not count its own.
		Until (() => joiner.Disconnected == 1, "the joiner seeing the host gone");
		Assert.IsFalse (joiner.C.IsConnected);
		Assert.AreEqual (0, host.Disconnected);
	}

	// The host plays through the menus as the start joins them; the enemy is a bare communicator (one game a process).
	[Test]
	public void AHostGetsTheEnemysFleetSendsItsOwnAndSeesTheEnemyLeave ()
	{
		Environment.SetEnvironmentVariable ("IBATTLESHIPS_LAN_PORT", FreePort ().ToString ());
		Session.Start (GameVersionFactoryType.Android);
		Session.Do ("tap Menu System/MainPanel/Multiplayer", "tap Menu System/MultiplayerPanel/Lan", "tap Menu System/LanPanel/HostCombat");
		var enemy = new Side<LanCommunicator> (new LanCommunicator ());
		// Kept across scene loads so that the Inbox survives the start of the battle.
		UnityEngine.Object.DontDestroyOnLoad (enemy.Inbox.gameObject);
		// Given no port here, unlike the first test.
		enemy.C.JoinCombat ("127.0.0.1");
		Printed ("panel StartCombatPanel");
		// Upright from row 0 in columns 0-5: ships 1, 2, 2, 3, 3 and 4 squares long.
		enemy.C.SendMessage ("UpdateEnemyBoard", "72.25;0;-17.75|79.25;0;-14.25|86.25;0;-14.25|93.25;0;-10.75|100.25;0;-10.75|107.25;0;-7.25_" + string.Join ("|", Enumerable.Repeat ("0;0;0;1", 6)) + "_");
		Printed ("UpdateEnemyShipsPositions received: 6");
		// Reads twelve squares, rows 0 and 3 in columns 0 to 5 (i / 6 * 3 gives the row and i % 6
		// the column), taking each ship name's first letter or '.'; only the four-square ship in
		// column 5 reaches row 3.
		Assert.AreEqual ("SDDCCB.....B", string.Concat (Enumerable.Range (0, 12).Select (i => BoardScript.EnemyBoardScript.GetSquareAt (i / 6 * 3, i % 6).Ship?.name [0] ?? '.')));
		Session.Do ("tap Menu System/StartCombatPanel/Start");
		Until (() => enemy.Inbox.Got.Count == 3, "the host's fleet");
		// The host sends its name, its fleet and its readiness in that order.
		Assert.AreEqual ("OnEnemyNameDefined UpdateEnemyBoard OnEnemyIsReady", string.Join (" ", enemy.Inbox.Got.Select (m => m.Item1)));
		enemy.C.SendMessage ("OnEnemyIsReady", null);
		Printed ("panel CombatPanel");
		enemy.C.CloseSession ();
		Printed ("text Menu System/MultiplayerStatusPanel/Message: Connection lost!");
	}

	[Test]
	public void LanJoinWhereNobodyHostsSaysItCouldNotConnect ()
	{
		// The port is freed again, so nothing listens at this address.
		string address = "127.0.0.1:" + FreePort ();
		var joiner = new Side<LanCommunicator> (new LanCommunicator ());
		joiner.C.JoinCombat (address);
		// The warning names the address, followed by the error text.
		Until (() => m_output.Any (l => l.StartsWith ("Warning: Could not connect to the enemy at " + address + ": ")), "the warning");
		Assert.AreEqual (0, joiner.Connected);
		Assert.IsFalse (joiner.C.IsConnected);
	}

	[Test]
	public void GlobalServerCountsMatchesTwoPlayersAndRelaysTheirMessages ()
	{
		m_server = new GlobalServer ();
		// Port 0 lets the server choose; the chosen port is read back from Port.
		m_server.Start (0);
		Environment.SetEnvironmentVariable ("IBATTLESHIPS_SERVER", "127.0.0.1:" + m_server.Port);
		var a = new Side<GlobalServerCommunicator> (new GlobalServerCommunicationFactory ().CreateCommunicator ());
		var b = new Side<GlobalServerCommunicator> (new GlobalServerCommunicator ());
		var infos = new List<(int, int)> ();
		var enemies = new GlobalServerPlayer[2];
		// Both clients are hooked; foreach gives each handler its own i.
		foreach (int i in new[] { 0, 1 }) {
			GlobalServerClient client = (i == 0 ? a : b).C.Client;
			client.ServerInfoReceived += (s, e) => infos.Add ((e.AvailablePlayersCount, e.GamesCount));
			client.GameCreated += (s, e) => enemies [i] = e.Enemy;
		}
		GlobalServerClient.Instance.RefreshServerInfo ();
		Until (() => infos.Count == 1, "the server's counts");
		// The name is set just before each CreateGame, so each side's enemy carries the other's
		// name.
		PlayerInfo.Name = "Alice";
		GlobalServerClient.Instance.CreateGame ();
		b.C.Client.RefreshServerInfo ();
		Until (() => infos.Count == 2, "the server's counts with two players");
		PlayerInfo.Name = "Bob";
		b.C.Client.CreateGame ();
		Until (() => a.Connected == 1 && b.Connected == 1 && enemies.All (e => e != null), "the game created on both sides");
		b.C.Client.RefreshServerInfo ();
		Until (() => infos.Count == 3, "the server's counts with the game");
		// Expected counts as (available players, games): (1, 0), then (2, 0), then (0, 1) once the
		// game is created.
		CollectionAssert.AreEqual (new[] { (1, 0), (2, 0), (0, 1) }, infos);
		string device = SystemInfo.deviceName;
		// The names are crossed, and both devices are this machine.
		Assert.AreEqual (("Bob", device, "Alice", device), (enemies [0].Name, enemies [0].Device, enemies [1].Name, enemies [1].Device));
		Assert.AreNotEqual (a.C.IsHost, b.C.IsHost);
		a.C.SendMessage ("OnEnemyNameDefined", "Alice");
		Until (() => b.Inbox.Got.Count == 1, "the relayed message");
		CollectionAssert.AreEqual (new[] { ("OnEnemyNameDefined", "Alice") }, b.Inbox.Got);
		a.C.CloseSession ();
		Until (() => b.Disconnected == 1, "the server telling the enemy is gone");
	}

	[Test]
	public void AutoMatchThroughTheMenuShowsTheEnemyFound ()
	{
		m_server = new GlobalServer ();
		m_server.Start (0);
		Environment.SetEnvironmentVariable ("IBATTLESHIPS_SERVER", "127.0.0.1:" + m_server.Port);
		Session.Start (GameVersionFactoryType.Android);
		Session.Do ("tap Menu System/MainPanel/Multiplayer", "tap Menu System/MultiplayerPanel/GlobalServer", "tap Menu System/GlobalServerPanel/AutoMatchEnemy");
		var enemy = new Side<GlobalServerCommunicator> (new GlobalServerCommunicator ());
		PlayerInfo.Name = "Bob";
		enemy.C.Client.CreateGame ();
		Printed ("text Menu System/GlobalServerPanel/AutoMatchEnemy: " + string.Format (Globalization.Texts.EnemyFound, "Bob", SystemInfo.deviceName) + " [disabled]");
		enemy.C.CloseSession ();
	}

	[TestCase ("Bluetooth")]
	[TestCase ("Game Center")]
	public void PeerServiceSidesFindEachOtherAndExchangeAMessage (string service)
	{
		int port = FreePort ();
		Environment.SetEnvironmentVariable ("IBATTLESHIPS_PEER_PORT", port.ToString ());
		bool bluetooth = service == "Bluetooth";
		// The host is built through a factory and the joiner directly; Side<CommunicatorBase>
		// accepts either type.
		var host = new Side<CommunicatorBase> ((bluetooth ? new BluetoothCommunicationFactory () : (ICommunicationFactory)new GameCenterCommunicationFactory ()).CreateCommunicator ());
		var joiner = new Side<CommunicatorBase> (bluetooth ? new PeerServiceCommunicator (service) : new GameCenterCommunicator ());
		host.C.ShowAvailablePeers ();
		// Waits until a TCP listener is active on the port before the second side searches, so the
		// first side becomes the host.
		Until (() => IPGlobalProperties.GetIPGlobalProperties ().GetActiveTcpListeners ().Any (e => e.Port == port), "the first side waiting");
		joiner.C.ShowAvailablePeers ();
		Until (() => host.Connected == 1 && joiner.Connected == 1, "both sides connected");
		Assert.AreEqual ((true, false), (host.C.IsHost, joiner.C.IsHost));
		joiner.C.SendMessage ("OnEnemyNameDefined", service);
		Until (() => host.Inbox.Got.Count == 1, "the message");
		CollectionAssert.AreEqual (new[] { ("OnEnemyNameDefined", service) }, host.Inbox.Got);
	}

	[Test]
	public void MessageFormatsRoundTripThroughTheGamesOwnCode ()
	{
		var outbox = new Outbox ();
		MessagesReceiverScript.ChangeCommunicationFactory (outbox);
		// Tiny, large and irrational values test that floats survive the text round trip exactly.
		Vector3[] positions = { new Vector3 (1.5f, 0f, -2.25f), new Vector3 (-0.0000123f, 3.1415927f, 1e7f) };
		Quaternion[] rotations = { Quaternion.Euler (0f, 90f, 0f), new Quaternion (0.1f, -0.2f, 0.3f, 0.9273618f) };
		string bonus = Serializer.SerializeVector2 (new Vector2 (2, 5)) + "=RadarBonus|" + Serializer.SerializeVector2 (new Vector2 (0, 8)) + "=MultiFireBonus";
		MessagesSwitchScript.UpdateEnemyBoard (null, Vector3Helper.Serialize (positions), string.Join ("|", Array.ConvertAll (rotations, QuaternionHelper.Serialize)), bonus);
		Assert.AreEqual ("UpdateEnemyBoard", outbox.Sent.Single ().Item1);

		// The one message sent, split on '_' into positions, rotations and bonuses.
		string[] parts = outbox.Sent [0].Item2.Split ('_'); // as MessagesReceiverScript.UpdateEnemyBoard splits it
		CollectionAssert.AreEqual (positions, Vector3Helper.DeserializeMany (parts [0]));
		CollectionAssert.AreEqual (rotations, QuaternionHelper.DeserializeMany (parts [1]));
		string[] catcher = parts [2].Split ('|') [1].Split ('='); // as PlayerScript.UpdateEnemyBonus reads it
		Assert.AreEqual ((new Vector2 (0, 8), "MultiFireBonus"), (Serializer.DeserializeVector2 (catcher [0]), catcher [1]));

		var missile = OnMissileFiredMessageArgs.Deserialize (new OnMissileFiredMessageArgs { Target = positions [1], WithTrail = true }.Serialize ());
		Assert.AreEqual ((positions [1], true), (missile.Target, missile.WithTrail));
		// The params overload of Serialize must give the same text as the array form.
		CollectionAssert.AreEqual (positions, Vector3Helper.DeserializeMany (Vector3Helper.Serialize (positions [0], positions [1])));
	}

	private static int FreePort ()
	{
		// Port 0 makes the system pick a free port; stopping the listener releases it for the
		// test.
		var listener = new TcpListener (IPAddress.Loopback, 0);
		listener.Start ();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop ();
		return port;
	}

	/// <summary>
	/// Waits for an exact line in Session.Output, naming the line on timeout.
	/// </summary>
	private static void Printed (string line) => Until (() => Session.Output.Contains (line), line);

	// Runs frames (which raise what the connections brought) until the condition holds; fails after 5 seconds.
	private static void Until (Func<bool> condition, string what)
	{
		// Wall-clock limit with 10 ms sleeps; the time is checked before each frame, and a
		// condition already true runs no frame.
		for (DateTime end = DateTime.UtcNow.AddSeconds (5); !condition (); Thread.Sleep (10)) {
			Assert.That (DateTime.UtcNow, Is.LessThan (end), "Timed out waiting for " + what + ".");
			EngineHost.Frame ();
		}
	}
}
