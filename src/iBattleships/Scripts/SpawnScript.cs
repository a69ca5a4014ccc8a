/*
 * Builds the player and enemy boards when the board scene starts. Single player does this in
 * Start: it initializes the player, places the player board at the server position and the enemy
 * board at the client position, and creates the NPC. Multiplayer waits for the loader's
 * OnNetworkLoadedLevel broadcast. Both paths end by naming the boards and showing the player
 * board.
 */
using UnityEngine;
using Skahal.Logging;
using iBattleships.Global;

public class SpawnScript : MonoBehaviour {
	
	private void Start() {
		
		// With no loader instance, the scene runs as single player.
		if (LevelLoaderScript.Instance == null || LevelLoaderScript.Instance.GameMode == GameMode.SinglePlayer) {
			StartSinglePlayerLevel ();
		}
	}

	private void StartSinglePlayerLevel () {

		PlayerScript.Instance.Initialize (true);
		
		//Instancia os jogadores na tela.
		BoardScript.PlayerBoard = GameObjectCenter.CreateBoard(Config.ServerBoardPosition);
		BoardScript.EnemyBoard = GameObjectCenter.CreateBoard(Config.ClientBoardPosition);
		BoardScript.PlayerBoardScript = (BoardScript) BoardScript.PlayerBoard.GetComponent("BoardScript");
		BoardScript.EnemyBoardScript = (BoardScript) BoardScript.EnemyBoard.GetComponent("BoardScript");
		GameObjectCenter.CreateNPC ();
		
		SetDefaultBoardsConfig();
	}

	private void OnNetworkLoadedLevel () {
	
        SHLog.Debug ("SpawnScript.OnNetworkLoadedLevel");
    
        // The server initializes with true and keeps the server position for its own board. The
        // client passes false and swaps the positions, so its own board sits at
        // ClientBoardPosition.
        if (MessagesSwitchScript.IsServer) {
			
            PlayerScript.Instance.Initialize(true);
            
			BoardScript.PlayerBoard = GameObjectCenter.CreateBoard(Config.ServerBoardPosition);
			BoardScript.EnemyBoard = GameObjectCenter.CreateBoard(Config.ClientBoardPosition);
		
		}
		else {

			PlayerScript.Instance.Initialize(false);
			
			BoardScript.PlayerBoard = GameObjectCenter.CreateBoard(Config.ClientBoardPosition);
			BoardScript.EnemyBoard = GameObjectCenter.CreateBoard(Config.ServerBoardPosition);
		}        
		
		// Both branches share this lookup, which caches each board's BoardScript in the static
		// fields.
		BoardScript.PlayerBoardScript = (BoardScript) BoardScript.PlayerBoard.GetComponent("BoardScript");
		BoardScript.EnemyBoardScript = (BoardScript) BoardScript.EnemyBoard.GetComponent("BoardScript");
	
		SetDefaultBoardsConfig();
	}

	private void SetDefaultBoardsConfig() {
		
		BoardScript.PlayerBoard.name = "PlayerBoard";
		BoardScript.EnemyBoard.name = "EnemyBoard";		
		// Requires the boards to be assigned first, so it is called last on both paths.
		CameraScript.Instance.ShowPlayerBoard ();
	}
}
