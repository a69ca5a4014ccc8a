/*
 * Lists the platform editions and declares the abstract factory that builds each per-version
 * manager: social gaming network, links, quality, communication and UI.
 */
namespace iBattleships.Versioning
{
	public enum GameVersionFactoryType
	{
		iOSClassicBR,
		iOSClassicWW,
		iOSHD,
		Android,
		MacOSX,
	}

    public interface IGameVersionFactory
    {
        IGameVersionSocialGamingNetworkManager CreateSocialGamingNetworkManager();
        IGameVersionLinksManager CreateLinksManager();
        IGameVersionQualityManager CreateQualityManager();
        IGameVersionCommunicationManager CreateCommunicationManager();
        IGameVersionUIManager CreateUIManager();
    }
}
