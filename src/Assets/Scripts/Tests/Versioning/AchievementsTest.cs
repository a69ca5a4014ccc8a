/*
 * Checks that each achievement script reports the achievement ID defined by the achievements
 * manager of every game version. For every achievement, one public test passes two factories to
 * AssertAchievement: one builds a new script and the other reads the expected ID.
 * AssertAchievement switches the global GameVersionProvider through Android and three iOS
 * versions. It expects no achievements manager on Android and matching IDs on each iOS version.
 * The combo and in-a-row achievements take their expected IDs from count-based lookups instead of
 * fixed properties.
 */
using Skahal.UnitTest;
using NUnit.Framework;
using System;
using iBattleships.Versioning;

/// <summary>
/// Every public test takes the runner's TestMethodState and returns the completed state that
/// AssertAchievement produces, so none of the tests wait on frames or time.
/// </summary>
public class AchievementsTest : TestScript
{
	/// <summary>
	/// Both arguments are lambdas rather than values because the expected ID has to be read again
	/// after each Initialize, once the provider has switched versions. A value computed up front
	/// would be fixed before any version was set.
	/// </summary>
	public TestMethodState Validate_I_Am_in(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new IAmInAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.IAmInID
		);
	}

	public TestMethodState Validate_PvP_Supremacy(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new PvPSupremacyAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.PvPSupremacyID
		);
	}

	public TestMethodState Validate_Easy_gets_easier(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new EasyGetsEasierAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.EasyGetsEasierID
		);
	}

	public TestMethodState Validate_Medium_gets_easier(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new MediumGetsEasierAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.MediumGetsEasierID
		);
	}

	public TestMethodState Validate_Hard_gets_easier(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new HardGetsEasierAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.HardGetsEasierID
		);
	}

	public TestMethodState Validate_Treasure_hunter(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new TreasureHunterAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.TreasureHunterID
		);
	}

	public TestMethodState Validate_Bullseye(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new BullseyeAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.BullseyeID
		);
	}

	public TestMethodState Validate_Ghostbuster(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new GhostbusterAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.GhostbusterID
		);
	}

	public TestMethodState Validate_Time_attack(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new TimeAttackAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.TimeAttackID
		);
	}

	public TestMethodState Validate_We_all_live_in_a(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new WeAllLiveInAAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.WeAllLiveInAID
		);
	}

	public TestMethodState Validate_Beginners_luck(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new BeginnersLuckAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.BeginnersLuckID
		);
	}

	/// <summary>
	/// The script class is spelled Battleholic while the ID property is BattleHolicID; the two
	/// names are paired by hand.
	/// </summary>
	public TestMethodState Validate_Battle_holic(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new BattleholicAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.BattleHolicID
		);
	}

	public TestMethodState Validate_Old_school(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new OldSchoolAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.OldSchoolID
		);
	}

	public TestMethodState Validate_Perfect(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new PerfectAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.PerfectID
		);
	}

	public TestMethodState Validate_The_undefeated(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new TheUndefeatedAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.TheUndefeatedID
		);
	}

	public TestMethodState Validate_Cannon_to_kill_a_fly(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new CannonToKillAFlyAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.CannonToKillAFlyID
		);
	}

	public TestMethodState Validate_Cruiser_exterminator(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new CruiserExterminatorAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.CruiserExterminatorID
		);
	}

	public TestMethodState Validate_Aircraft_carrier_exterminator(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new AircraftCarrierExterminatorAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.AircraftCarrierExterminatorID
		);
	}

	/// <summary>
	/// In-a-row IDs come from GetInARowID with the streak length. Only 2 and 3 are tested, each
	/// paired with the script whose name holds the same number.
	/// </summary>
	public TestMethodState Validate_2x_in_a_row(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new InARow2xAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.GetInARowID(2)
		);
	}

	public TestMethodState Validate_3x_in_a_row(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new InARow3xAchievementScript (), 
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.GetInARowID(3)
		);
	}

	/// <summary>
	/// Combo tests run from 3 to 15, and each pairs the ComboNx script with GetComboID(N). A new
	/// combo size needs both a script and a test using the same N.
	/// </summary>
	public TestMethodState Validate_3x_combo(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new Combo3xAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.GetComboID(3)
		);
	}

	public TestMethodState Validate_4x_combo(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new Combo4xAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.GetComboID(4)
		);
	}

	public TestMethodState Validate_5x_combo(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new Combo5xAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.GetComboID(5)
		);		
	}

	public TestMethodState Validate_6x_combo(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new Combo6xAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.GetComboID(6)
		);		
	}

	public TestMethodState Validate_7x_combo(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new Combo7xAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.GetComboID(7)
		);		
	}

	public TestMethodState Validate_8x_combo(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new Combo8xAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.GetComboID(8)
		);		
	}

	public TestMethodState Validate_9x_combo(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new Combo9xAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.GetComboID(9)
		);		
	}

	public TestMethodState Validate_10x_combo(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new Combo10xAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.GetComboID(10)
		);		
	}

	public TestMethodState Validate_11x_combo(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new Combo11xAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.GetComboID(11)
		);		
	}

	public TestMethodState Validate_12x_combo(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new Combo12xAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.GetComboID(12)
		);		
	}

	public TestMethodState Validate_13x_combo(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new Combo13xAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.GetComboID(13)
		);		
	}

	public TestMethodState Validate_14x_combo(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new Combo14xAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.GetComboID(14)
		);		
	}

	public TestMethodState Validate_15x_combo(TestMethodState testMethod)
	{
		return this.AssertAchievement (
			testMethod, 
			() => new Combo15xAchievementScript (),
			() => GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.GetComboID(15)
		);		
	}

	/// <summary>
	/// Walks one achievement through four game versions in a fixed order. It completes the test
	/// only if every assert passes; NUnit throws on the first mismatch.
	/// </summary>
	private TestMethodState AssertAchievement(TestMethodState testMethod, Func<AchievementBaseScript> createNewAchievement, Func<string> getExpectedID)
	{
		// Android comes first and only checks that it has no achievements manager. getExpectedID
		// is not called here, because it would dereference that null manager.
		GameVersionProvider.Initialize(GameVersionFactoryType.Android);
		Assert.IsNull (GameVersionProvider.SocialGamingNetworkManager.AchievementsManager);

		// After each Initialize a new script is built, so the check never relies on an instance
		// created under another version. For example, under iOSHD the script's ID must equal
		// iOSHD's value of the same property.
		GameVersionProvider.Initialize(GameVersionFactoryType.iOSHD);
		Assert.AreEqual(getExpectedID(), createNewAchievement().ID);

		// The two classic iOS versions are checked the same way. Their IDs may differ from iOSHD,
		// but each script must follow whichever version is active.
		GameVersionProvider.Initialize(GameVersionFactoryType.iOSClassicBR);
		Assert.AreEqual(getExpectedID(), createNewAchievement().ID);

		GameVersionProvider.Initialize(GameVersionFactoryType.iOSClassicWW);
		Assert.AreEqual(getExpectedID(), createNewAchievement().ID);

		// The provider stays initialized as iOSClassicWW after this returns, so any later test
		// that reads GameVersionProvider sees that version unless it initializes again.
		return testMethod.Complete ();
	}
}
