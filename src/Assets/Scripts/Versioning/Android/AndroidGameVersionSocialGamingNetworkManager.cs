/*
 * Configures the Android social gaming network with a local SGN factory, leaderboards on and
 * achievements off; a simple achievements manager is still assigned.
 */
using Skahal.Logging;
using Skahal.Infrastructure.Framework.Commons.Mobile;
using Skahal.SocialGamingNetwork;

namespace iBattleships.Versioning.Android
{
    public class AndroidGameVersionSocialGamingNetworkManager : GameVersionSocialGamingNetworkManagerBase
    {
        #region Constructors

        public AndroidGameVersionSocialGamingNetworkManager()
        {
            SGNFactory = new Skahal.SocialGamingNetwork.Local.SHLocalSGNFactory();
            SupportsLeaderboards = true;
            SupportsAchievements = false;
            AchievementsManager = new SimpleGameVersionAchievementsManager();

            //worldranking
            LeaderboardsManager = new SimpleGameVersionLeaderboardsManager("LocalWorldRanking");
        }

        #endregion
    }
}
