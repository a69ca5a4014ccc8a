/*
 * Sets up the iOS social gaming network: achievements and leaderboards are both supported, an
 * SHGameCenterFactory is created, and the given managers are stored as passed.
 */
namespace iBattleships.Versioning.iOS
{
	public class iOSGameVersionSocialGamingNetworkManager: GameVersionSocialGamingNetworkManagerBase
	{
		public iOSGameVersionSocialGamingNetworkManager(IGameVersionAchievementsManager achievementsManager, IGameVersionLeaderboardsManager leaderboardsManager)
		{
			this.SupportsAchievements = true;
			this.SupportsLeaderboards = true;
			this.SGNFactory = new SHGameCenterFactory ();
			this.AchievementsManager = achievementsManager;
			this.LeaderboardsManager = leaderboardsManager;
		}
	}
}
