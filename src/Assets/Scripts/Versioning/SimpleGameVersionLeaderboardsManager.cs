/*
 * Leaderboards manager whose world-ranking ID is given once in the constructor; it adds no other
 * member.
 */
namespace iBattleships.Versioning
{
    public class SimpleGameVersionLeaderboardsManager : GameVersionLeaderboardsManagerBase
    {
        #region Constructors

        public SimpleGameVersionLeaderboardsManager(string worldRankingId)
        {
            WorldRankingId = worldRankingId;
        }
        #endregion
	}
}
