/*
 * Declares which multiplayer transports a game version supports, and builds the communication
 * factories for Bluetooth and Game Center.
 */
namespace iBattleships.Versioning
{
	public interface IGameVersionCommunicationManager
	{
		bool SupportsBluetooth { get; }
		bool SupportsGameCenter { get; }
		bool SupportsGlobalServer { get; }
		bool SupportsLan { get; }

		ICommunicationFactory CreateBluetoothCommunicationFactory();
		ICommunicationFactory CreateGameCenterCommunicationFactory();
	}
}
