/*
 * Checks that opening the score menu shows neither World Ranking nor Achievements, and that
 * tapping one item shows only that item. A mock strategy is placed into ScoreMenuController, so
 * the tests read its IsShowing flags instead of any real ranking or achievements screen.
 */
using Skahal.HUD.EZGUI;
using NUnit.Framework;
using UnityEngine;
using iBattleships.Tests;

public class ScoreMenuTest : TestScript {

	private MockScoreMenuStrategy m_scoreMenuStrategy;

	/// <summary>
	/// SetUp runs before each test, so every test starts with a new mock whose flags have not yet
	/// been set by any tap.
	/// </summary>
	public override void SetUp() {
		m_scoreMenuStrategy = new iBattleships.Tests.MockScoreMenuStrategy();
		ScoreMenuController.Instance.SetStrategy(m_scoreMenuStrategy);
	}
	
	public TestMethodState When_tap_World_Ranking_show_World_Ranking(TestMethodState testMethod) {
		
		// Calls 0 and 1 are handled by the shared helper, and call 2 checks which view the tap
		// opened.
		if (testMethod.timesCalled < 2) {
			return AssertMenuItemInitialState(testMethod, "WorldRanking");
		} else if (testMethod.timesCalled == 2) {
			Assert.IsFalse(m_scoreMenuStrategy.IsShowingAchievements, "Achievements shouldn't be showing when World Ranking was selected.");
			Assert.IsTrue(m_scoreMenuStrategy.IsShowingWorldRanking, "World Ranking should be showing when menu World Ranking was selected.");

			TestHelper.SimulateTap(testMethod, "Score", "BackButton", 2);
		}
		
		return testMethod.Complete();
	}

	public TestMethodState When_tap_Achievements_show_Achievements(TestMethodState testMethod) {
		
		if (testMethod.timesCalled < 2) {
			return AssertMenuItemInitialState(testMethod, "Achievements");
		} else if (testMethod.timesCalled == 2) {
			Assert.IsTrue(m_scoreMenuStrategy.IsShowingAchievements, "Achievements should be showing when Achievements was selected.");
			Assert.IsFalse(m_scoreMenuStrategy.IsShowingWorldRanking, "World Ranking shouln't be showing when menu Achievements was selected.");

			TestHelper.SimulateTap(testMethod, "Score", "BackButton", 2);
		}
		
		return testMethod.Complete();
	}

	/// <summary>
	/// On call 0 this opens the Score menu. On call 1 it checks that nothing is showing, then taps
	/// the named item and waits 0.5 seconds.
	/// </summary>
	private TestMethodState AssertMenuItemInitialState(TestMethodState testMethod, string menuItem) {
		
		if (testMethod.timesCalled == 0) {
			return TestHelper.ShowMenu(testMethod, "Score");
		} else if (testMethod.timesCalled == 1) {
			Assert.IsFalse(m_scoreMenuStrategy.IsShowingAchievements, "Achievements shouldn't be showing when menu just open.");
			Assert.IsFalse(m_scoreMenuStrategy.IsShowingWorldRanking, "World ranking shouldn't be showing when menu just open.");

			return TestHelper.SimulateTap(testMethod, "Score", menuItem, 0.5f);
		}
		
		return testMethod.Complete();
	}
}
