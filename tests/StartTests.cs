/*
 * Checks that starting the game prints the version and loads the main menu scene, that Main
 * refuses unknown version arguments with code 2, and that a wait without valid seconds prints its
 * usage.
 */
using System.Collections.Generic;
using iBattleships.Versioning;
using NUnit.Framework;
using UnityEngine;

[TestFixture]
public class StartTests
{
	[Test]
	public void TheStartLoadsMainSceneWithTheVersionAndRequestsTheMenu ()
	{
		var output = new List<string> ();
		EngineHost.Output = output.Add;

		Game.Start (GameVersionFactoryType.MacOSX);

		Assert.AreEqual ("version MacOSX", output [0]);
		Assert.AreEqual (GameVersionFactoryType.MacOSX, GameVersionProvider.FactoryType);
		Assert.IsNotNull (LevelLoaderScript.Instance);
		Assert.AreEqual ("MainMenuScene", Application.loadedLevelName);
	}

	[Test]
	public void AnUnknownVersionIsRefused ()
	{
		// Both a name that is not a version and a bare number get exit code 2.
		Assert.AreEqual (2, Program.Main (new string[] { "Windows" }));
		Assert.AreEqual (2, Program.Main (new string[] { "3" }));
	}

	[Test]
	public void AWaitWithoutSecondsSaysHowAndTheGameGoesOn ()
	{
		Session.Start (GameVersionFactoryType.Android);

		CollectionAssert.AreEqual (new[] { "wait <seconds>", "wait <seconds>" }, Session.Do ("wait", "wait soon"));
		// After both usage messages, Execute still returns true for another bare wait.
		Assert.IsTrue (Game.Execute ("wait"));
	}
}
