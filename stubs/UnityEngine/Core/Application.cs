// Stand-in for UnityEngine (Unity engine API): Application, Time, Resources, Debug, QualitySettings, SystemInfo, Network.
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
		WindowsEditor = 7, IPhonePlayer = 8, PS3 = 9, XBOX360 = 10, Android = 11, LinuxPlayer = 13
	}

	public static class Application
	{
		public static bool HostQuitRequested;

		/// <summary>
		/// Here the platform is settable and starts as Android; in Unity it is read-only and
		/// reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static bool isEditor { get { return platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor; } }
		/// <summary>
		/// Always true here; Unity returns false in the editor outside play mode.
		/// </summary>
		public static bool isPlaying { get { return true; } }
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; } = -1;
		public static int levelCount { get { return EngineHost.SceneCount; } }

		// Takes effect at the end of the frame; the last request wins.
		public static void LoadLevel(string name) { Request(EngineHost.SceneIndex(name), name, null); }

		public static void LoadLevel(int index) { Request(index, index.ToString(), null); }

		public static AsyncOperation LoadLevelAsync(string name) { return Request(EngineHost.SceneIndex(name), name, new AsyncOperation()); }

		public static AsyncOperation LoadLevelAsync(int index) { return Request(index, index.ToString(), new AsyncOperation()); }

		static AsyncOperation Request(int index, string name, AsyncOperation op)
		{
			if (EngineHost.SceneName(index) == null) {
				Debug.LogError("Level '" + name + "' (" + (index < 0 ? -1 : index) + ") couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			EngineHost.RequestLoad(index, op);
			return op;
		}

		public static void Quit()
		{
			HostQuitRequested = true;
			EngineHost.Output("Application.Quit");
		}

		public static void OpenURL(string url) { EngineHost.Output("OpenURL " + url); }
	}

	public static class Time
	{
		public static float time { get { return (float)EngineHost.s_now; } }
		public static float fixedTime { get { return (float)EngineHost.s_fixedClock; } }
		public static float deltaTime { get { return EngineHost.s_deltaTime; } }
		public static float timeSinceLevelLoad { get { return (float)(EngineHost.s_now - EngineHost.s_levelLoad); } }
		public static float realtimeSinceStartup { get { return (float)EngineHost.s_real; } }
		public static int frameCount { get { return EngineHost.s_frameCount; } }
		public static float timeScale { get { return EngineHost.s_timeScale; } set { EngineHost.s_timeScale = Math.Max(0f, value); } }
		public static float fixedDeltaTime { get { return EngineHost.s_fixedDelta; } set { if (value > 0f) EngineHost.s_fixedDelta = value; } }
	}

	public static class Resources
	{
		public static Object Load(string path) { return EngineHost.LoadAsset(path); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object o = EngineHost.LoadAsset(path);
			return systemTypeInstance.IsInstanceOfType(o) ? o : null;
		}

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		// Loaded assets stay: the stand-in can't tell which are still referenced, and Load must keep returning the same one.
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { m_done = true }; }
	}

	public static class Debug
	{
		public static void Log(object message) { EngineHost.Output(message?.ToString() ?? "Null"); }
		/// <summary>
		/// The context object is ignored here; Unity uses it to highlight that object when the log
		/// entry is selected in the editor.
		/// </summary>
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { EngineHost.Output("Warning: " + (message ?? "Null")); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { EngineHost.Output("Error: " + (message ?? "Null")); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception exception) { LogError(exception); }
		/// <summary>
		/// The Draw methods do nothing here; in Unity they draw lines in the Scene view, and in the
		/// Game view when gizmos are on.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f) { }
	}

	public static class QualitySettings
	{
		internal const int DefaultLevel = 3;
		/// <summary>
		/// The level names are fixed here; Unity takes them from the project's quality settings.
		/// </summary>
		static readonly string[] s_names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		internal static int s_level = DefaultLevel;

		public static string[] names { get { return (string[])s_names.Clone(); } }

		public static int GetQualityLevel() { return s_level; }

		public static void SetQualityLevel(int index, bool applyExpensiveChanges = true)
		{
			s_level = Math.Max(0, Math.Min(s_names.Length - 1, index));
			EngineHost.Output("quality " + s_names[s_level]);
		}
	}

	public static class SystemInfo
	{
		public static string deviceName { get { return Environment.MachineName; } }
	}

	public struct NetworkPlayer
	{
		readonly string m_ip;
		internal NetworkPlayer(string ip) { m_ip = ip; }
		public string ipAddress { get { return m_ip ?? "127.0.0.1"; } }
	}

	public static class Network
	{
		// This machine's first non-loopback IPv4 address of an interface that is up, else 127.0.0.1.
		public static NetworkPlayer player
		{
			get {
				try {
					var ip = NetworkInterface.GetAllNetworkInterfaces()
						.Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
						.SelectMany(n => n.GetIPProperties().UnicastAddresses)
						.Select(a => a.Address)
						.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !System.Net.IPAddress.IsLoopback(a));
					return new NetworkPlayer(ip?.ToString());
				}
				catch (NetworkInformationException) { return new NetworkPlayer(null); }
			}
		}
	}
}
