// MainMenuScene: the menu system and its panels.
using UnityEngine;

public static partial class Scenes
{
	private static void MainMenuScene ()
	{
	}
}
