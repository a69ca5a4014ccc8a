using Pelvefen.Logging;
using Pelvefen.Infrastructure.Framework.Commons.Mobile;
using Pelvefen.SocialGamingNetwork;

namespace iBattleships.Versioning.MacOSX
{
    public class MacOSXGameVersionSocialGamingNetworkManager : GameVersionSocialGamingNetworkManagerBase
    {
        #region Constructors

        public MacOSXGameVersionSocialGamingNetworkManager()
        {
            SGNFactory = new Pelvefen.SocialGamingNetwork.Local.SHLocalSGNFactory();
            SupportsLeaderboards = true;
            SupportsAchievements = false;
            AchievementsManager = new SimpleGameVersionAchievementsManager();
            LeaderboardsManager = new SimpleGameVersionLeaderboardsManager("LocalWorldRanking");
        }

        #endregion
    }
}
