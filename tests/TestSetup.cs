/*
 * Points the prefs variable at a fresh temporary file once, before any test runs.
 */
using System;
using System.IO;
using NUnit.Framework;

[SetUpFixture]
public class TestSetup
{
	[OneTimeSetUp]
	public void KeepPrefsInATemporaryFile ()
	{
		Environment.SetEnvironmentVariable ("IBATTLESHIPS_PREFS", Path.Combine (Path.GetTempPath (), "ibattleships-tests-" + Guid.NewGuid () + ".prefs"));
	}
}
