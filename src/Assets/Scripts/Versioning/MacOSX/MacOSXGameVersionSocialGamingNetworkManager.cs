/*
 * Sets up the macOS social gaming network the same way as the Android build: a local SGN factory,
 * leaderboards enabled under "LocalWorldRanking", and achievements disabled while a simple
 * achievements manager is still assigned.
 */
using Skahal.Logging;
using Skahal.Infrastructure.Framework.Commons.Mobile;
using Skahal.SocialGamingNetwork;

namespace iBattleships.Versioning.MacOSX
{
    public class MacOSXGameVersionSocialGamingNetworkManager : GameVersionSocialGamingNetworkManagerBase
    {
        #region Constructors

        public MacOSXGameVersionSocialGamingNetworkManager()
        {
            SGNFactory = new Skahal.SocialGamingNetwork.Local.SHLocalSGNFactory();
            SupportsLeaderboards = true;
            SupportsAchievements = false;
            AchievementsManager = new SimpleGameVersionAchievementsManager();
            LeaderboardsManager = new SimpleGameVersionLeaderboardsManager("LocalWorldRanking");
        }

        #endregion
    }
}
