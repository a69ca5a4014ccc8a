/*
 * Test doubles for the score menu, multiplayer menu and loading strategies. They record what the
 * code under test asked for instead of showing UI or loading scenes. In both menu mocks each Show
 * call sets its own flag and clears the others, so at most one flag is true at a time, and
 * HideMenu clears them all. The loading mock keeps only the last single-player level it was asked
 * to load. Initialize and Destroy do nothing, so tests may call them in any order.
 */
using iBattleships.Global;
using iBattleships.Menu.Strateties;
using iBattleships.Audio;
using iBattleships.Versioning;

namespace iBattleships.Tests
{
	public class MockScoreMenuStrategy: IScoreMenuStrategy
	{
		public MockScoreMenuStrategy ()
		{
		}

		#region IScoreMenuStrategy implementation

		public bool IsShowingWorldRanking{ get; private set;}
		public bool IsShowingAchievements{ get; private set;}

		public void ShowWorldRanking ()
		{
			this.IsShowingWorldRanking = true;
			this.IsShowingAchievements = false;
		}
		public void ShowAchievements ()
		{
			this.IsShowingWorldRanking = false;
			this.IsShowingAchievements = true;
		}

		#endregion


		#region IMenuStrategy implementation

		public void Initialize ()
		{

		}

		public void Destroy ()
		{

		}

		public void HideMenu()
		{
			this.IsShowingWorldRanking = false;
			this.IsShowingAchievements = false;
		}

		#endregion
	}

	public class MockMultiplayerMenuStrategy: IMultiplayerMenuStrategy
	{
		public MockMultiplayerMenuStrategy ()
		{
		}

		#region IMultiplayerMenuStrategy implementation

		public bool IsShowingGameCenter {get; private set;}
		public bool IsShowingBluetooth {get; private set;}

		public void AutoLoadMultiplayerViaGameCenter ()
		{

		}
		public void ShowGameCenter ()
		{
			this.IsShowingGameCenter = true;
			this.IsShowingBluetooth = false;
		}
		public void ShowBluetooth ()
		{
			this.IsShowingGameCenter = false;
			this.IsShowingBluetooth = true;
		}
		/// <summary>
		/// There is no flag for the global server or LAN, so these calls only clear both flags and
		/// look the same as HideMenu to a test.
		/// </summary>
		public void ShowGlobalServer ()
		{
			this.IsShowingGameCenter = false;
			this.IsShowingBluetooth = false;
		}
		public void ShowLan ()
		{
			this.IsShowingGameCenter = false;
			this.IsShowingBluetooth = false;
		}

		#endregion

		#region IMenuStrategy implementation

		public void Initialize ()
		{

		}

		public void Destroy ()
		{

		}

		public void HideMenu()
		{
			this.IsShowingBluetooth = false;
			this.IsShowingGameCenter = false;
		}

		#endregion
	}

	public class MockLoadingControllerStrategy: ILoadingControllerStrategy
	{
		public MockLoadingControllerStrategy ()
		{
		}

		#region ILoadingControllerStrategy implementation

		/// <summary>
		/// Holds the default SinglePlayerAILevel until LoadSingleplayer runs, and each later call
		/// overwrites it.
		/// </summary>
		public SinglePlayerAILevel LastSingleplayerLoadedLevel {get; private set;}

		public void Initialize ()
		{

		}

		public void Destroy ()
		{

		}

		public void LoadMainMenu ()
		{

		}
		public void LoadSingleplayer (SinglePlayerAILevel level)
		{
			this.LastSingleplayerLoadedLevel = level;
		}
		public void LoadMultiplayer ()
		{

		}

		#endregion
	}
}
