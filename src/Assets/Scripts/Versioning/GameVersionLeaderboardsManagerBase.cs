/*
 * Base holding the world-ranking leaderboard ID; its setter is protected, so it stays null until a
 * subclass sets it.
 */
namespace iBattleships.Versioning
{
    public abstract class GameVersionLeaderboardsManagerBase : IGameVersionLeaderboardsManager
    {
        #region Constructors

	    protected GameVersionLeaderboardsManagerBase()
		{
		}

        #endregion

        #region Properties

        public string WorldRankingId
        {
            get;
            protected set;
        }
        #endregion
    }
}
