// The start: does the Unity host's part for iBattleships. It composes the scenes and prefabs, starts MainScene
// with the version named on the command line, runs frames and passes on the commands typed on standard input.
using System;
using iBattleships.Versioning;
using UnityEngine;

public static class Program
{
	public static int Main (string[] args)
	{
		GameVersionFactoryType version;

		if (args.Length != 1 || !Game.TryParseVersion (args [0], out version)) {
			Console.Error.WriteLine ("Unknown version '{0}'. Valid versions: {1}.", args.Length > 0 ? args [0] : "", string.Join (", ", Enum.GetNames (typeof(GameVersionFactoryType))));
			return 2;
		}

		Game.Start (version);
		string line;

		while (!Application.HostQuitRequested && (line = Console.ReadLine ()) != null) {
			if (!Game.Execute (line)) {
				break;
			}
		}

		return 0;
	}
}
