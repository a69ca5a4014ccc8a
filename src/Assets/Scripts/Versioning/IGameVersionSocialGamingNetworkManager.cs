/*
 * Per-version social gaming network settings: support flags for leaderboards and achievements, the
 * managers holding their IDs, and the SGN factory.
 */
using UnityEngine;

namespace iBattleships.Versioning
{
	public interface IGameVersionSocialGamingNetworkManager
	{
		bool SupportsLeaderboards { get; }
		bool SupportsAchievements { get; }

		IGameVersionAchievementsManager AchievementsManager { get; }
		IGameVersionLeaderboardsManager LeaderboardsManager { get; }

		ISGNFactory SGNFactory { get; }
	}
}
