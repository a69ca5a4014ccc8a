/*
 * Loads scenes and reacts to each scene load, living on across loads. Awake sets the quality
 * level, keeps the object alive, calls MessagesSwitchScript.ExitCombat, turns off screen sleep
 * and, unless TestMode is set, loads the menu scene. OnLevelWasLoaded undoes any pause. In the
 * board scene it applies the options, and in multiplayer it registers for OnBoardStarted and
 * broadcasts OnNetworkLoadedLevel so spawners can build the boards. Bluetooth connect and
 * disconnect messages set a static connection flag, which HasConnection reports only in
 * multiplayer.
 */
using System;
using UnityEngine;
using Skahal.Logging;
using Skahal.UI;
using iBattleships.Versioning;

public class LevelLoaderScript : MonoBehaviour {
	
	private const string MainScene = "MainScene";
	private const string MenuScene = "MainMenuScene";
	private const string BoardScene = "BoardScene";
	
	private int m_lastLevelPrefix = 0;
	private static bool m_hasConnection;
	private static LevelLoaderScript s_instance;
	
	public bool TestMode = false;
	public GameMode GameMode = GameMode.SinglePlayer;
	public SinglePlayerAILevel SinglePlayerAILevel;
	
	public static LevelLoaderScript Instance { 
		get { return s_instance; }
	}
	
	public static bool IsPaused = false;
	
	private bool HasConnection {
		get {
			if (this.GameMode == GameMode.Multiplayer) {
				return LevelLoaderScript.m_hasConnection;
			}
			
			return false;
		}
	}
	
	public LevelLoaderScript () {		
		// Set in the constructor, so Instance points to the most recently constructed loader.
		LevelLoaderScript.s_instance = this;
	}
	
	private void Awake() {	
	
		QualitySettings.SetQualityLevel(iBattleships.Versioning.GameVersionProvider.QualityManager.QualityIndex, true);
		SHLog.Debug("Quality set to '{0}'.", QualitySettings.names[QualitySettings.GetQualityLevel()]);
		
		// Keeping this object alive across LoadLevel lets OnLevelWasLoaded and OnBoardStarted
		// still reach it after the scene switch.
		DontDestroyOnLoad(this);
		
		MessagesSwitchScript.ExitCombat();
		// -1 is Unity's never-sleep value, which keeps the device screen on.
		Screen.sleepTimeout = -1;
		
		if (!this.TestMode) {
			this.LoadLevel(LevelLoaderScript.MenuScene);
		}
	}
	
	private void OnLevelWasLoaded (int level) {
	
		//Reseta o tempo para o padrão.
		LevelLoaderScript.IsPaused = false;
		// Restores normal time speed, since a pause left over from the previous scene would
		// otherwise carry into the new one.
		Time.timeScale = 1;
		
		SHLog.Debug ("Level " + Application.loadedLevelName + " loading...");

		if (Application.loadedLevelName == LevelLoaderScript.BoardScene) {
			Options.ConfigureLevelByOptions();

			if(this.GameMode == GameMode.Multiplayer) {
				
				Messenger.Register(this.gameObject, new string[] {"OnBoardStarted"});
			
				// Every GameObject in the scene gets the message, and DontRequireReceiver stops
				// objects without an OnNetworkLoadedLevel handler from raising an error.
				UnityEngine.Object[] objs = FindObjectsOfType(typeof(GameObject));
				
				foreach (GameObject o in objs) {
					o.SendMessage ("OnNetworkLoadedLevel", SendMessageOptions.DontRequireReceiver);
				}
			}
		}	
		
		SHLog.Debug ("Level " + Application.loadedLevelName + " loaded.");
	}
	
	private void OnCombatStart () {
		Options.ConfigureLevelByOptions();
	}
	
	public static bool IsBoardScene() {
		
		return Application.loadedLevelName.Equals(LevelLoaderScript.BoardScene);
	}
	
	private void LoadLevel (string level, int levelPrefix) {
		this.m_lastLevelPrefix = levelPrefix;	
		SHLog.Debug("Loading level...");
		LoadLevel(level);			
		SHLog.Debug ("Level loaded.");
	}

	public void LoadLevel (string levelName) {
		Application.LoadLevel (levelName);
	}
	
	private void LoadLevelBluetooth(string level) {
		
		SHLog.Debug ("LevelLoadScript.LoadLevel: " + level);
		this.LoadLevel (level, this.m_lastLevelPrefix++);
	}

	private void OnBluetoothConnected () {
		m_hasConnection = true;
	}

	private void OnBluetoothDisconnected () {
		m_hasConnection = false;
	}

	public bool HasPreviousGameStateSaved {
		
		get {
			// Only checks that the "SavedGame" key exists and never reads its value.
			return PlayerPrefs.HasKey("SavedGame");
		}
	}
	
	public bool MustLoadPreviousGameState;
	
	private int m_boardStartedCount = 0;
	private void OnBoardStarted() {
	
		//Dois tabuleiros devem ser instanciados,
		//o do jogador e o do inimigo.
		m_boardStartedCount++;
		
		if (m_boardStartedCount == 2) {			
			
			if (this.MustLoadPreviousGameState) {
				this.MustLoadPreviousGameState = false;
			}
			
			// Resetting the count lets the next board scene count its own two boards from zero.
			m_boardStartedCount = 0;
		}
	}
}
