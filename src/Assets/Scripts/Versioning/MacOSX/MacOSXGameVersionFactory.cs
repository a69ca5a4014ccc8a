/*
 * Builds the Mac version's managers; each call returns a new instance.
 */
namespace iBattleships.Versioning.MacOSX
{
    public class MacOSXGameVersionFactory : IGameVersionFactory
    {
        #region Public methods

        public IGameVersionSocialGamingNetworkManager CreateSocialGamingNetworkManager()
        {
            return new MacOSXGameVersionSocialGamingNetworkManager();
        }

        public IGameVersionLinksManager CreateLinksManager()
        {
            // The review link is a fixed store address passed to the simple links manager.
            return new SimpleGameVersionLinksManager("http://itunes.apple.com/us/app/ships-n-battles/idYOUR_APP_ID?ls=1&mt=12");
        }
          
        public IGameVersionQualityManager CreateQualityManager()
        {
            // High definition on, Mac and Windows as the best-quality devices, and an empty
            // good-quality list.
            return new SimpleGameVersionQualityManager(true, new SHDeviceGeneration[] {SHDeviceGeneration.Mac, SHDeviceGeneration.Windows}, new SHDeviceGeneration[] {});
        }

        public IGameVersionCommunicationManager CreateCommunicationManager()
        {
            return new MacOSXGameVersionCommunicationManager();
        }

        public IGameVersionUIManager CreateUIManager()
        {
            // The same simple UI manager as Android, but with the first flag true.
            return new SimpleGameVersionUIManager(true, false);
        }
        
        #endregion 
    }
}
