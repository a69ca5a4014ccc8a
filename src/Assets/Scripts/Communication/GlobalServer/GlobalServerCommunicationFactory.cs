/*
 * Gives the global-server mode the one shared GlobalServerCommunicator and a
 * SingleplayerVoiceChat.
 */
namespace iBattleships.Communication.GlobalServer
{
	public class GlobalServerCommunicationFactory : ICommunicationFactory
	{
		#region ICommunicationFactory implementation
		public ICommunicator CreateCommunicator ()
		{
			// Every call returns the same instance.
			return GlobalServerCommunicator.Instance;
		}

		public IVoiceChat CreateVoiceChat ()
		{
			return new SingleplayerVoiceChat ();
		}
		#endregion
	}
}
