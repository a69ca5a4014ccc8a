/*
 * Turns on all four communication options on iOS and overrides both factory methods, so unlike the
 * base they return a new Bluetooth or Game Center factory on each call instead of null.
 */
namespace iBattleships.Versioning.iOS
{
	public class iOSGameVersionCommunicationManager : GameVersionCommunicationManagerBase
	{
		#region Constructors

		public iOSGameVersionCommunicationManager()
		{
			SupportsBluetooth = true;
			SupportsGameCenter = true;
			SupportsGlobalServer = true;
			SupportsLan = true;
		}

        public override ICommunicationFactory CreateBluetoothCommunicationFactory()
        {
            return new BluetoothCommunicationFactory();
        }

        public override ICommunicationFactory CreateGameCenterCommunicationFactory()
        {
            return new GameCenterCommunicationFactory();
        }

		#endregion
    }
}
