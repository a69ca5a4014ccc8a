/*
 * Builds the managers for the BR classic iOS edition. Achievement IDs from both sets carry the
 * "BR" suffix, and the leaderboard is "WorldRankingBR". AppId goes to the iOS links manager, and
 * the UI manager is created with false, as in the other iOS factories.
 */
using Skahal.Logging;

namespace iBattleships.Versioning.iOS.Classic.BR
{
    public class iOSClassicBRGameVersionFactory : IGameVersionFactory
    {
        public const int AppId = 429590847;
		
	    public iOSClassicBRGameVersionFactory()
	    {
	    }
	
		public IGameVersionSocialGamingNetworkManager CreateSocialGamingNetworkManager()
		{		
			return new iOSGameVersionSocialGamingNetworkManager(new iOSClassicGameVersionAchievementsManager("BR", "BR"), new SimpleGameVersionLeaderboardsManager("WorldRankingBR"));
		}

		public IGameVersionLinksManager CreateLinksManager()
		{
			return new iOSGameVersionLinksManager(AppId);
		}
		

		public IGameVersionQualityManager CreateQualityManager()
		{
			return new iOSClassicGameVersionQualityManager();
		}

        public IGameVersionCommunicationManager CreateCommunicationManager()
        {
            return new iOSGameVersionCommunicationManager();
        }
		
		public IGameVersionUIManager CreateUIManager()
		{
			return new SimpleGameVersionUIManager(false);
		}
    }
}
