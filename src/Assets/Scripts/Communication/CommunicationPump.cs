using UnityEngine;

namespace iBattleships.Communication
{
	// Raises what the connections bring (peer events, the peer's messages) on the main thread, once a frame.
	public class CommunicationPump : MonoBehaviour
	{
		private static CommunicationPump s_instance;

		public static void Ensure ()
		{
			if (s_instance == null) {
				GameObject pump = new GameObject ("CommunicationPump");
				DontDestroyOnLoad (pump);
				s_instance = pump.AddComponent<CommunicationPump> ();
			}
		}

		private void Update ()
		{
			CommunicatorBase.DrainAll ();
		}
	}
}
