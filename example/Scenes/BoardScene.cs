// BoardScene: the battle.
using UnityEngine;

public static partial class Scenes
{
	private static void BoardScene ()
	{
	}
}
