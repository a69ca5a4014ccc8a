/*
 * Supplies defaults for the communication options: global server support on, the other three off,
 * and null from both factory methods unless a subclass overrides them. Subclass constructors run
 * after this one and overwrite the flags through the protected setters.
 */
namespace iBattleships.Versioning
{
	public abstract class GameVersionCommunicationManagerBase : IGameVersionCommunicationManager
	{
		#region Constructors

		protected GameVersionCommunicationManagerBase()
		{
            SupportsGlobalServer = true;
		}

		#endregion

        #region Public methods

        /// <summary>
        /// Returns null here; the iOS manager overrides it.
        /// </summary>
        public virtual ICommunicationFactory CreateBluetoothCommunicationFactory()
        {
            return null;
        }

        public virtual ICommunicationFactory CreateGameCenterCommunicationFactory()
        {
            return null;
        }
        
        #endregion
        
        #region Properties

        public bool SupportsBluetooth
        {
            get;
            protected set;
        }
        
        public bool SupportsGameCenter
        {
            get;
            protected set;
        }

        public bool SupportsGlobalServer
        {
            get;
            protected set;
        }

        public bool SupportsLan
        {
            get;
            protected set;
        }

        #endregion
    }
}
