/*
 * Checks what the Android game version factory builds. SetUp gives each test a fresh factory, and
 * each test asks it for one manager and asserts the manager's concrete type and the capabilities
 * it reports. The communication manager must report no Bluetooth or Game Center and throw
 * NotImplementedException from both of its factory methods. The quality manager lists one
 * best-quality device generation and no good ones. The social gaming manager has no achievements
 * or leaderboards managers and uses a local SGN factory.
 */
using System;
using iBattleships.Versioning.Android;
using NUnit.Framework;
using Skahal.Logging;
using Skahal.SocialGamingNetwork.Local;

public class AndroidGameVersionFactoryTest : TestScript
{
	private AndroidGameVersionFactory m_factory;

	public AndroidGameVersionFactoryTest ():base()
	{
	}

	public override void SetUp ()
	{
		m_factory = new AndroidGameVersionFactory();
	}



	public TestMethodState Validate_CommunicationManager(TestMethodState testMethod)
	{
		var communicationManager = m_factory.CreateCommunicationManager();
		Assert.That(communicationManager, Is.TypeOf(typeof(AndroidGameVersionCommunicationManager)));
		// NUnit's Assert.Throws passes only when the lambda throws exactly this exception type, so
		// a derived exception or a normal return fails the test.
		Assert.Throws(typeof(NotImplementedException), () => {
			communicationManager.CreateBluetoothCommunicationFactory();
		});

		Assert.Throws(typeof(NotImplementedException), () => {
			communicationManager.CreateGameCenterCommunicationFactory();
		});

		Assert.IsFalse(communicationManager.SupportsBluetooth);
		Assert.IsFalse(communicationManager.SupportsGameCenter);


		return testMethod.Complete ();
	}



	public TestMethodState Validate_LinksManager(TestMethodState testMethod)
	{
		var linksManager = m_factory.CreateLinksManager();
		Assert.That(linksManager, Is.TypeOf(typeof(AndroidGameVersionLinksManager)));
		// The review link is compared as an exact string, so any change to the store address must
		// be made here too.
		Assert.AreEqual("https://play.google.com/store/apps/details?id=com.pelvefen.shipsnbattles", linksManager.ReviewLink);
		return testMethod.Complete ();
	}


	public TestMethodState Validate_QualityManager(TestMethodState testMethod)
	{
		var qualityManager = m_factory.CreateQualityManager();
		Assert.That(qualityManager, Is.TypeOf(typeof(AndroidGameVersionQualityManager)));

		Assert.That(qualityManager.BestQualityDevices.Length, Is.EqualTo(1));
		Assert.That(qualityManager.BestQualityDevices [0], Is.EqualTo(SHDeviceGeneration.Android));
		Assert.That(qualityManager.GoodQualityDevices.Length, Is.EqualTo(0));
		return testMethod.Complete ();
	}


	public TestMethodState Validate_SocialGamingNetworkManager(TestMethodState testMethod)
	{
		var sgnManager = m_factory.CreateSocialGamingNetworkManager();
		Assert.IsNull(sgnManager.AchievementsManager);
		Assert.IsNull(sgnManager.LeaderboardsManager);
		Assert.That(sgnManager.SGNFactory, Is.TypeOf(typeof(SHLocalSGNFactory)));
		Assert.IsFalse(sgnManager.SupportsAchievements);
		Assert.IsFalse(sgnManager.SupportsLeaderboards);
		return testMethod.Complete ();
	}
}
