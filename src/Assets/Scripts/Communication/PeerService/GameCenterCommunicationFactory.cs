/*
 * Gives Game Center mode one shared GameCenterCommunicator, plus a SingleplayerVoiceChat. The
 * communicator is a peer-service one that, once a peer connects, also starts the multiplayer the
 * Game Center way.
 */
using iBattleships.Communication.PeerService;

public class GameCenterCommunicationFactory : ICommunicationFactory
{
	private static GameCenterCommunicator s_communicator;

	#region ICommunicationFactory implementation
	public ICommunicator CreateCommunicator ()
	{
		return s_communicator ?? (s_communicator = new GameCenterCommunicator ());
	}

	public IVoiceChat CreateVoiceChat ()
	{
		return new SingleplayerVoiceChat ();
	}
	#endregion
}

// A match Game Center finds is an accepted invitation: the multiplayer starts from there.
public class GameCenterCommunicator : PeerServiceCommunicator
{
	public GameCenterCommunicator () : base ("Game Center")
	{
	}

	/// <summary>
	/// Calls the base first, so IsHost and IsConnected are set and PeerConnected listeners have run
	/// before the level loads. The load is skipped while no LevelLoaderScript exists.
	/// </summary>
	protected override void RaisePeerConnected (bool isHost)
	{
		base.RaisePeerConnected (isHost);

		if (LevelLoaderScript.Instance != null) {
			MultiplayerMenuController.LoadMultiplayerViaGameCenter ();
		}
	}
}
