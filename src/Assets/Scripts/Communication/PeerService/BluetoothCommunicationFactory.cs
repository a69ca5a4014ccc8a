/*
 * Gives Bluetooth mode a PeerServiceCommunicator named "Bluetooth", created on the first call and
 * kept in a static field, plus a SingleplayerVoiceChat.
 */
using iBattleships.Communication.PeerService;

public class BluetoothCommunicationFactory : ICommunicationFactory
{
	private static PeerServiceCommunicator s_communicator;

	#region ICommunicationFactory implementation
	public ICommunicator CreateCommunicator ()
	{
		// The name only labels its log lines.
		return s_communicator ?? (s_communicator = new PeerServiceCommunicator ("Bluetooth"));
	}

	public IVoiceChat CreateVoiceChat ()
	{
		return new SingleplayerVoiceChat ();
	}
	#endregion
}
