/*
 * Builds the managers for the HD iOS edition. It uses the base iOS achievements manager, without
 * the suffixing the classic manager adds, along with the "WorldRanking" leaderboard, an HD quality
 * manager, and AppId for the links manager.
 */
using Skahal.Logging;
using UnityEngine;

namespace iBattleships.Versioning.iOS.HD
{
    public class iOSHDGameVersionFactory : IGameVersionFactory
    {
        public const int AppId = 510480132;
		
	    public iOSHDGameVersionFactory()
	    {
	    }
	
		public IGameVersionSocialGamingNetworkManager CreateSocialGamingNetworkManager()
		{
			return new iOSGameVersionSocialGamingNetworkManager(new iOSGameVersionAchievementsManager(), new SimpleGameVersionLeaderboardsManager("WorldRanking"));
		}

		public IGameVersionLinksManager CreateLinksManager()
		{
			return new iOSGameVersionLinksManager(AppId);
		}

		public IGameVersionQualityManager CreateQualityManager()
		{
			return new iOSHDGameVersionQualityManager();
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
