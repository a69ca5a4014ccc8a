/*
 * Supplies the world ranking leaderboard ID for one game version.
 */
namespace iBattleships.Versioning
{
	public interface IGameVersionLeaderboardsManager
	{
		string WorldRankingId { get; }
	}
}
