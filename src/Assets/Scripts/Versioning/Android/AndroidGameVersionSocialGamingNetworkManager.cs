using Pelvefen.Logging;
using Pelvefen.Infrastructure.Framework.Commons.Mobile;
using Pelvefen.SocialGamingNetwork;

namespace iBattleships.Versioning.Android
{
    public class AndroidGameVersionSocialGamingNetworkManager : GameVersionSocialGamingNetworkManagerBase
    {
        #region Constructors

        public AndroidGameVersionSocialGamingNetworkManager()
        {
            SGNFactory = new Pelvefen.SocialGamingNetwork.Local.SHLocalSGNFactory();
            SupportsLeaderboards = true;
            SupportsAchievements = false;
            AchievementsManager = new SimpleGameVersionAchievementsManager();

            //worldranking
            LeaderboardsManager = new SimpleGameVersionLeaderboardsManager("LocalWorldRanking");
        }

        #endregion
    }
}
