/*
 * Shared base for per-platform social gaming network managers. It exposes the capability flags,
 * the achievements and leaderboards managers and the SGN factory as read-only to callers, and
 * subclasses assign them in their constructors. Until a subclass sets them, the flags are false
 * and the references null.
 */
using Skahal.Infrastructure.Framework.Commons.Mobile;
using Skahal.SocialGamingNetwork;

namespace iBattleships.Versioning
{
	public abstract class GameVersionSocialGamingNetworkManagerBase : IGameVersionSocialGamingNetworkManager
	{
		#region Constructors

		protected GameVersionSocialGamingNetworkManagerBase()
		{
		}

		#endregion
    
        #region Properties

        public bool SupportsLeaderboards
        {
            get;
            protected set;
        }
        
        public bool SupportsAchievements
        {
            get;
            protected set;
        }
        
        public IGameVersionAchievementsManager AchievementsManager
        {
            get;
            protected set;
        }
        
        public IGameVersionLeaderboardsManager LeaderboardsManager
        {
            get;
            protected set;
        }

        public ISGNFactory SGNFactory
        {
            get;
            protected set;
        }

        #endregion
    }
}
