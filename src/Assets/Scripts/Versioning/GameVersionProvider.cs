/*
 * Holds one app-wide set of per-edition managers, built from a single factory. Callers must run
 * one of the Initialize overloads before reading any property, because until then every manager
 * property is null. The enum overload maps the edition to a concrete factory, records it in
 * FactoryType and passes it to the factory overload, which fills every manager.
 */
using Skahal.Logging;
using UnityEngine;

namespace iBattleships.Versioning
{
	public static class GameVersionProvider
	{
		#region Properties

        public static GameVersionFactoryType FactoryType
        {
            get;
            private set;
        }

		public static IGameVersionSocialGamingNetworkManager SocialGamingNetworkManager
		{
			get;
			private set;
		}

		public static IGameVersionLinksManager LinksManager
		{
			get;
            private set;
		}

		public static IGameVersionQualityManager QualityManager
		{
            get;
			private set;
		}

        public static IGameVersionCommunicationManager CommunicationManager
        {
            get;
            private set;
        }
        
		public static IGameVersionUIManager UIManager
		{
			get;
			private set;
		}
        #endregion

		#region Public methods

        public static void Initialize(GameVersionFactoryType factoryType)
        {
            SHLog.Debug("GameVersionProvider: initializing with factory '{0}'...", factoryType);

            FactoryType = factoryType;
            // An edition not listed in the switch leaves factory null.
            IGameVersionFactory factory = null;

            switch (factoryType)
            {
                case GameVersionFactoryType.Android: factory = new Android.AndroidGameVersionFactory(); break;
                case GameVersionFactoryType.iOSClassicBR: factory = new iOS.Classic.BR.iOSClassicBRGameVersionFactory(); break;
                case GameVersionFactoryType.iOSClassicWW: factory = new iOS.Classic.WW.iOSClassicWWGameVersionFactory(); break;
                case GameVersionFactoryType.iOSHD: factory = new iOS.HD.iOSHDGameVersionFactory(); break;
                case GameVersionFactoryType.MacOSX: factory = new MacOSX.MacOSXGameVersionFactory(); break;
            }

			GameVersionProvider.Initialize(factory);
        }

        /// <summary>
        /// The social gaming network manager is created first, and its SGN factory is registered
        /// with SGN before the remaining managers are created.
        /// </summary>
        public static void Initialize(IGameVersionFactory gameVersionFactory)
		{
			SocialGamingNetworkManager = gameVersionFactory.CreateSocialGamingNetworkManager();            
            SGN.SetFactory(SocialGamingNetworkManager.SGNFactory, true);
            LinksManager = gameVersionFactory.CreateLinksManager();
            QualityManager = gameVersionFactory.CreateQualityManager();
            CommunicationManager = gameVersionFactory.CreateCommunicationManager();
			UIManager = gameVersionFactory.CreateUIManager();
		}	
        #endregion		
	}
}
