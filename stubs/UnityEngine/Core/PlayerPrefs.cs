// Stand-in for UnityEngine (Unity engine API): PlayerPrefs, kept in a file ($IBATTLESHIPS_PREFS, else ~/.ibattleships/prefs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		#region Fields

		// One line per key: type letter (i, f, s), tab, escaped key, tab, escaped value.
		static Dictionary<string, object> s_values;
		static string s_path;

		#endregion

		#region Get

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		#endregion

		#region Set

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }

		/// <summary>
		/// Each set or delete rewrites the whole file at once, whereas Unity keeps such changes in
		/// memory and writes them only on Save or when the application quits.
		/// </summary>
		static void Set(string key, object value)
		{
			Values[key] = value;
			Save();
		}

		public static void Save()
		{
			var sb = new StringBuilder();
			foreach (var pair in Values) {
				object v = pair.Value;
				string text = v is float f ? f.ToString("R", CultureInfo.InvariantCulture) : v is int i ? i.ToString(CultureInfo.InvariantCulture) : (string)v;
				sb.Append(v is int ? 'i' : v is float ? 'f' : 's').Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(text)).Append('\n');
			}
			string dir = Path.GetDirectoryName(Path.GetFullPath(s_path));
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllText(s_path, sb.ToString(), Encoding.UTF8);
		}

		#endregion

		#region File

		// Reads the file again (the path too, from the environment variable).
		public static void HostReload()
		{
			s_path = Environment.GetEnvironmentVariable("IBATTLESHIPS_PREFS");
			if (string.IsNullOrEmpty(s_path))
				s_path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".ibattleships", "prefs");
			s_values = new Dictionary<string, object>();
			if (!File.Exists(s_path)) return;
			foreach (string line in File.ReadAllText(s_path, Encoding.UTF8).Split('\n')) {
				string[] parts = line.Split('\t');
				if (parts.Length != 3 || parts[0].Length != 1) continue;
				string key = Unescape(parts[1]), text = Unescape(parts[2]);
				if (parts[0] == "i" && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) s_values[key] = i;
				else if (parts[0] == "f" && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) s_values[key] = f;
				else if (parts[0] == "s") s_values[key] = text;
			}
		}

		static Dictionary<string, object> Values { get { if (s_values == null) HostReload(); return s_values; } }

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			var sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (c != '\\' || i + 1 == s.Length) { sb.Append(c); continue; }
				char n = s[++i];
				sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
			}
			return sb.ToString();
		}

		#endregion
	}
}
