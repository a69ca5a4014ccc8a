/*
 * Checks that each game version chosen through GameVersionProvider yields its own UI, link,
 * social-network and communication managers, with only the iOS rows supporting achievements,
 * Bluetooth and Game Center, and that classic iOS achievement IDs carry their suffix.
 */
using iBattleships.Versioning;
using iBattleships.Versioning.iOS;
using NUnit.Framework;
using Skahal.SocialGamingNetwork.Local;

[TestFixture]
public class VersioningTests
{
	/// <summary>
	/// Each row gives the version, whether it has a quit menu item, whether it is an iOS version,
	/// then the expected ranking ID, IAmIn ID and review link; MacOSX alone has a quit item, and
	/// both non-iOS rows expect an empty IAmIn ID.
	/// </summary>
	[TestCase (GameVersionFactoryType.Android, false, false, "LocalWorldRanking", "", "https://play.google.com/store/apps/details?id=YOUR_PACKAGE_ID")]
	[TestCase (GameVersionFactoryType.MacOSX, true, false, "LocalWorldRanking", "", "http://itunes.apple.com/us/app/ships-n-battles/idYOUR_APP_ID?ls=1&mt=12")]
	[TestCase (GameVersionFactoryType.iOSClassicBR, false, true, "WorldRankingBR", "736172_BR", "http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=429590847&pageNumber=0&sortOrdering=2&type=Purple+Software&mt=8")]
	[TestCase (GameVersionFactoryType.iOSClassicWW, false, true, "WorldRanking1", "736172", "http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=421654573&pageNumber=0&sortOrdering=2&type=Purple+Software&mt=8")]
	[TestCase (GameVersionFactoryType.iOSHD, false, true, "WorldRanking", "I_am_in", "http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=510480132&pageNumber=0&sortOrdering=2&type=Purple+Software&mt=8")]
	public void EachVersionGivesItsOwnManagers (GameVersionFactoryType version, bool hasQuit, bool isIOS, string worldRanking, string iAmIn, string reviewLink)
	{
		// Initialize comes first because every provider property read below reflects the chosen
		// version.
		GameVersionProvider.Initialize (version);

		Assert.AreEqual (version, GameVersionProvider.FactoryType);
		Assert.AreEqual (hasQuit, GameVersionProvider.UIManager.HasQuitMenuItem);
		Assert.AreEqual (isIOS, GameVersionProvider.UIManager.HasScoreMenuItem);
		Assert.AreEqual (reviewLink, GameVersionProvider.LinksManager.ReviewLink);

		IGameVersionSocialGamingNetworkManager sgn = GameVersionProvider.SocialGamingNetworkManager;
		// Leaderboards, LAN and global-server play are expected on every version, so only the
		// remaining flags follow isIOS.
		Assert.IsTrue (sgn.SupportsLeaderboards);
		Assert.AreEqual (isIOS, sgn.SupportsAchievements);
		Assert.That (sgn.SGNFactory, Is.TypeOf (isIOS ? typeof(SHGameCenterFactory) : typeof(SHLocalSGNFactory)));
		Assert.IsNotNull (SGN.AchievementManager);
		Assert.AreEqual (worldRanking, sgn.LeaderboardsManager.WorldRankingId);
		Assert.AreEqual (iAmIn, sgn.AchievementsManager.IAmInID);

		IGameVersionCommunicationManager communication = GameVersionProvider.CommunicationManager;
		Assert.IsTrue (communication.SupportsLan && communication.SupportsGlobalServer);
		Assert.AreEqual (isIOS, communication.SupportsBluetooth);
		Assert.AreEqual (isIOS, communication.SupportsGameCenter);
		// For non-iOS versions the created factories must not be of these types.
		Assert.AreEqual (isIOS, communication.CreateBluetoothCommunicationFactory () is BluetoothCommunicationFactory);
		Assert.AreEqual (isIOS, communication.CreateGameCenterCommunicationFactory () is GameCenterCommunicationFactory);
	}

	[Test]
	public void ClassicAchievementsTakeTheirSuffixes ()
	{
		// With a null first argument the IDs take the second, so GetComboID(3) gives 3xCombo_WW;
		// with BR in both it gives 3xCombo_BR.
		var br = new iBattleships.Versioning.iOS.Classic.iOSClassicGameVersionAchievementsManager ("BR", "BR");
		var ww = new iBattleships.Versioning.iOS.Classic.iOSClassicGameVersionAchievementsManager (null, "WW");

		Assert.AreEqual ("3xCombo_BR", br.GetComboID (3));
		Assert.AreEqual ("3xCombo_WW", ww.GetComboID (3));
		Assert.AreEqual ("2xInARow_WW", ww.GetInARowID (2));
		Assert.AreEqual ("Cannon_to_kill_a_fly_WW", ww.CannonToKillAFlyID);
		// The plain iOS manager's Ghostbuster ID has no suffix.
		Assert.AreEqual ("Ghostbuster", new iOSGameVersionAchievementsManager ().GhostbusterID);
	}
}
