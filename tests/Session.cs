/*
 * Test helper that gives each session a fresh prefs file unless asked to keep it, sends engine
 * output into a shared list, and returns only the lines each batch of commands added.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iBattleships.Versioning;
using UnityEngine;

// Plays the game through the start, as a player types commands, and keeps what it printed.
public static class Session
{
	public static List<string> Output = new List<string> ();

	public static void Start (GameVersionFactoryType version, bool keepPrefs = false)
	{
		if (!keepPrefs) {
			// A new temporary prefs file plus a reload starts the session with empty prefs;
			// keepPrefs carries the previous file over.
			Environment.SetEnvironmentVariable ("IBATTLESHIPS_PREFS", Path.Combine (Path.GetTempPath (), "ibattleships-tests-" + Guid.NewGuid () + ".prefs"));
			PlayerPrefs.HostReload ();
		}

		Output = new List<string> ();
		EngineHost.Output = Output.Add;
		Game.Start (version);
	}

	public static List<string> Do (params string[] commands)
	{
		// Output grows across calls, so with 5 lines already there and 2 printed now, Skip(5)
		// returns just those 2.
		int from = Output.Count;

		foreach (string command in commands) {
			Game.Execute (command);
		}

		return Output.Skip (from).ToList ();
	}

	public static bool Printed (this List<string> lines, string line)
	{
		return lines.Contains (line);
	}
}
