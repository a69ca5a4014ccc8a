/*
 * Builds the Android set of version managers; each call returns a new instance.
 */
namespace iBattleships.Versioning.Android
{
    public class AndroidGameVersionFactory : IGameVersionFactory
    {
        #region Public methods

        public IGameVersionSocialGamingNetworkManager CreateSocialGamingNetworkManager()
        {
            return new AndroidGameVersionSocialGamingNetworkManager();
        }

        public IGameVersionLinksManager CreateLinksManager()
        {
            return new AndroidGameVersionLinksManager();
        }

        public IGameVersionQualityManager CreateQualityManager()
        {
            return new AndroidGameVersionQualityManager();
        }

        public IGameVersionCommunicationManager CreateCommunicationManager()
        {
            return new AndroidGameVersionCommunicationManager();
        }

        public IGameVersionUIManager CreateUIManager()
        {
            // Uses the shared simple UI manager with both constructor flags false; the Mac factory
            // passes true as the first.
            return new SimpleGameVersionUIManager(false, false);
        }
        
        #endregion 
    }
}
