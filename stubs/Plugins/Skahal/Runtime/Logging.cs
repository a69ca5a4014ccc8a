// Replacement for the maker's framework (written from its callers): SHLog, the game's log to the console.
namespace Skahal.Logging
{
	public static class SHLog
	{
		public static void Debug(string message, params object[] args)
		{
			UnityEngine.Debug.Log(Format(message, args));
		}

		public static void Warning(string message, params object[] args)
		{
			UnityEngine.Debug.LogWarning(Format(message, args));
		}

		public static void Error(string message, params object[] args)
		{
			UnityEngine.Debug.LogError(Format(message, args));
		}

		internal static string Format(string message, object[] args)
		{
			return args == null || args.Length == 0 ? message : string.Format(message, args);
		}
	}
}
