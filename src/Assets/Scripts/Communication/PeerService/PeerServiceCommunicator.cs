using UnityEngine;

namespace iBattleships.Communication.PeerService
{
	// A session of the device's peer service (PeerServiceSearch): showing the peers looks for the other device; the side
	// that waited for it is the host.
	public class PeerServiceCommunicator : CommunicatorBase
	{
		private readonly string m_serviceName;
		private PeerServiceSearch m_search;

		public PeerServiceCommunicator (string serviceName)
		{
			m_serviceName = serviceName;
		}

		public override void ShowAvailablePeers ()
		{
			int session = BeginSession ();
			Debug.Log (string.Format ("{0}: looking for a peer...", m_serviceName));
			m_search = new PeerServiceSearch ((client, isHost) => Open (client, session, isHost));
		}

		protected override void Close ()
		{
			if (m_search != null) {
				m_search.Cancel ();
				m_search = null;
			}
			base.Close ();
		}
	}
}
