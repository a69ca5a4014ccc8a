/*
 * Builds the managers for the WW classic iOS edition. Passing null as the old suffix keeps the
 * older achievement IDs unsuffixed, while the three later IDs and the in-a-row and combo IDs get
 * "_WW". The leaderboard is "WorldRanking1", and AppId goes to the links manager.
 */
using Skahal.Logging;

namespace iBattleships.Versioning.iOS.Classic.WW
{
    public class iOSClassicWWGameVersionFactory : IGameVersionFactory
    {
        public const int AppId = 421654573;
		
	    public iOSClassicWWGameVersionFactory()
	    {
	    }
	
		public IGameVersionSocialGamingNetworkManager CreateSocialGamingNetworkManager()
		{			
			return new iOSGameVersionSocialGamingNetworkManager(new iOSClassicGameVersionAchievementsManager(null, "WW"), new SimpleGameVersionLeaderboardsManager("WorldRanking1"));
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
