// MainScene: the persistent objects that the game's later scenes rely on.
using iBattleships.Versioning;
using UnityEngine;

public static partial class Scenes
{
	private static void MainScene (GameVersionFactoryType version)
	{
		New<GameVersionFactoryController> ("GameVersionFactory", null).GameVersionFactory = version;

		GameObject levelLoader = New ("LevelLoader", null, typeof(AudioSource), typeof(LevelLoaderScript));
		New ("Messages", null, typeof(MessagesReceiverScript));
	}
}
