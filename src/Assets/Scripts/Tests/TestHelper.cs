/*
 * Taps menu buttons found by their path in the hierarchy and returns a wait state, so the test
 * resumes after the menu has reacted.
 */
using Skahal.HUD.EZGUI;
using iBattleships.Menu.Strateties;
using iBattleships.Global;

namespace iBattleships.Tests
{
	public static class TestHelper
	{
		public static TestMethodState ShowMenu(TestMethodState testMethod, string menuName)
		{
			SHUIButton.SimulateTap ("Menu System/MainPanel/" + menuName);
			return testMethod.WaitForSeconds (2f);
		}

		public static TestMethodState SimulateTap(TestMethodState testMethod, 
			string menuName, string menuItemName, float waitForSeconds = 0.5f)
		{
			// For example, menuName "Score" with item "Back" taps "Menu System/ScorePanel/Back".
			SHUIButton.SimulateTap ("Menu System/" + menuName + "Panel/" + menuItemName);
			return testMethod.WaitForSeconds (waitForSeconds);
		}
	}
}
