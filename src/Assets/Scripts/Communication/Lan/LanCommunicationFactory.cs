/*
 * Gives LAN mode the shared LanCommunicator, so hosting and joining use one session, plus a
 * SingleplayerVoiceChat.
 */
namespace iBattleships.Communication.Lan
{
	public class LanCommunicationFactory : ICommunicationFactory
	{
		#region ICommunicationFactory implementation
		public ICommunicator CreateCommunicator ()
		{
			return LanCommunicator.Instance;
		}

		public IVoiceChat CreateVoiceChat ()
		{
			return new SingleplayerVoiceChat ();
		}
		#endregion
	}
}
