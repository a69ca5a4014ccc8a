/*
 * Checks that the factory builds managers with fixed settings: a communication manager that
 * supports both Bluetooth and GameCenter, a links manager with a fixed review link, a quality
 * manager with no listed devices, and a social gaming network manager with achievements and
 * leaderboards. SetUp builds a new factory before each test, and every test checks its manager in
 * a single call.
 */
using NUnit.Framework;
using UnityEngine;
using iBattleships.Versioning;
using iBattleships.Versioning.iOS.Classic.BR;

public class iOSClassicBRGameVersionFactoryTest : TestScript {
	
	private iOSClassicBRGameVersionFactory m_factory;

	public override void SetUp() {
		m_factory = new iOSClassicBRGameVersionFactory();
	}


	/// <summary>
	/// Is.TypeOf requires the exact type, so a subclass of either communication factory would fail
	/// these asserts.
	/// </summary>
	public TestMethodState Validate_CommunicationManager(TestMethodState testMethod) {
		var communicationManager = m_factory.CreateCommunicationManager();

		Assert.That(communicationManager.CreateBluetoothCommunicationFactory(), Is.TypeOf(typeof(BluetoothCommunicationFactory)));
		Assert.That(communicationManager.CreateGameCenterCommunicationFactory(), Is.TypeOf(typeof(GameCenterCommunicationFactory)));
		Assert.IsTrue(communicationManager.SupportsBluetooth);
		Assert.IsTrue(communicationManager.SupportsGameCenter);

		return testMethod.Complete();
	}

	/// <summary>
	/// The expected link is built with string.Format, which places the numeric id into the {0}
	/// slot, and must match ReviewLink exactly.
	/// </summary>
	public TestMethodState Validate_LinksManager(TestMethodState testMethod) {
		var iosLinksManager = m_factory.CreateLinksManager();
		
		var reviewsUrl = string.Format("http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id={0}&pageNumber=0&sortOrdering=2&type=Purple+Software&mt=8", 429590847);
		Assert.AreEqual(reviewsUrl, iosLinksManager.ReviewLink);

		return testMethod.Complete();
	}

	public TestMethodState Validate_QualityManager(TestMethodState testMethod) {
		var qualityManager = m_factory.CreateQualityManager();
		
		// Both device lists must exist and be empty; a null array would throw on Length instead of
		// failing the assert.
		Assert.That(qualityManager.BestQualityDevices.Length, Is.EqualTo(0));
		Assert.That(qualityManager.GoodQualityDevices.Length, Is.EqualTo(0));

		return testMethod.Complete();
	}

	/// <summary>
	/// Every achievement id is compared as an exact string, so each value here must match what the
	/// factory's achievements manager returns.
	/// </summary>
	public TestMethodState Validate_SocialGamingNetworkManager(TestMethodState testMethod) {
		var sgnManager = m_factory.CreateSocialGamingNetworkManager();
		var sgnAchievementsManager = sgnManager.AchievementsManager;
		Assert.IsNotNull(sgnAchievementsManager);
		Assert.IsTrue(sgnManager.SupportsAchievements);
		Assert.AreEqual("736172_BR", sgnAchievementsManager.IAmInID);
		Assert.AreEqual("736212_BR", sgnAchievementsManager.PvPSupremacyID);
        Assert.AreEqual("736182_BR", sgnAchievementsManager.EasyGetsEasierID);
        Assert.AreEqual("736192_BR", sgnAchievementsManager.MediumGetsEasierID);
        Assert.AreEqual("736202_BR", sgnAchievementsManager.HardGetsEasierID);
        Assert.AreEqual("736132_BR", sgnAchievementsManager.TreasureHunterID);
        Assert.AreEqual("736142_BR", sgnAchievementsManager.BullseyeID);
        Assert.AreEqual("735202_BR", sgnAchievementsManager.GhostbusterID);
        Assert.AreEqual("736222_BR", sgnAchievementsManager.TimeAttackID);
		Assert.AreEqual("736152_BR", sgnAchievementsManager.WeAllLiveInAID);
		Assert.AreEqual("736242_BR", sgnAchievementsManager.BeginnersLuckID);
		Assert.AreEqual("735212_BR", sgnAchievementsManager.BattleHolicID);
		Assert.AreEqual("736112_BR", sgnAchievementsManager.OldSchoolID);
		Assert.AreEqual("736122_BR", sgnAchievementsManager.PerfectID);
		Assert.AreEqual("736252_BR", sgnAchievementsManager.TheUndefeatedID);
		Assert.AreEqual("Cannon_to_kill_a_fly_BR", sgnAchievementsManager.CannonToKillAFlyID);
		Assert.AreEqual("Cruiser_Exterminator_BR", sgnAchievementsManager.CruiserExterminatorID);
		Assert.AreEqual("Aircraft_Carrier_Exterminator_BR", sgnAchievementsManager.AircraftCarrierExterminatorID);
		
		// The counted ids come from methods that take a number. For example, GetComboID(7) must
		// return "7xCombo_BR". In-a-row ids are checked for 2 and 3, and combo ids for 3 through
		// 15.
		Assert.AreEqual("2xInARow_BR", sgnAchievementsManager.GetInARowID(2));
		Assert.AreEqual("3xInARow_BR", sgnAchievementsManager.GetInARowID(3));
		Assert.AreEqual("3xCombo_BR", sgnAchievementsManager.GetComboID(3));
		Assert.AreEqual("4xCombo_BR", sgnAchievementsManager.GetComboID(4));
		Assert.AreEqual("5xCombo_BR", sgnAchievementsManager.GetComboID(5));
		Assert.AreEqual("6xCombo_BR", sgnAchievementsManager.GetComboID(6));
		Assert.AreEqual("7xCombo_BR", sgnAchievementsManager.GetComboID(7));
		Assert.AreEqual("8xCombo_BR", sgnAchievementsManager.GetComboID(8));
		Assert.AreEqual("9xCombo_BR", sgnAchievementsManager.GetComboID(9));
		Assert.AreEqual("10xCombo_BR", sgnAchievementsManager.GetComboID(10));
		Assert.AreEqual("11xCombo_BR", sgnAchievementsManager.GetComboID(11));
		Assert.AreEqual("12xCombo_BR", sgnAchievementsManager.GetComboID(12));
		Assert.AreEqual("13xCombo_BR", sgnAchievementsManager.GetComboID(13));
		Assert.AreEqual("14xCombo_BR", sgnAchievementsManager.GetComboID(14));
		Assert.AreEqual("15xCombo_BR", sgnAchievementsManager.GetComboID(15));

		Assert.IsTrue(sgnManager.SupportsLeaderboards);
		Assert.AreEqual("WorldRankingBR", sgnManager.LeaderboardsManager.WorldRankingId);
		// The SGNFactory must be exactly SHGameCenterFactory, not a subclass.
		Assert.That(sgnManager.SGNFactory, Is.TypeOf(typeof(SHGameCenterFactory)));

		return testMethod.Complete();
	}
}
