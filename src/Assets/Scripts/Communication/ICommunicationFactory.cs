/// <summary>
/// Each multiplayer mode supplies its communicator and voice chat through it.
/// </summary>
public interface ICommunicationFactory
{
	ICommunicator CreateCommunicator ();
	IVoiceChat CreateVoiceChat ();
}
