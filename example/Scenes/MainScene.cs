// MainScene: the persistent objects that the game's later scenes rely on.
using iBattleships.Versioning;
using UnityEngine;

public static partial class Scenes
{
	private static void MainScene (GameVersionFactoryType version)
	{
		SHDevice.Generation = Device (version);
		New<GameVersionFactoryController> ("GameVersionFactory", null).GameVersionFactory = version;

		// LevelLoaderScript keeps its object on every load: the soundtrack and the Messenger-only receivers live with it.
		GameObject levelLoader = New ("LevelLoader", null, typeof(AudioSource), typeof(LevelLoaderScript), typeof(SoundTrackManagerScript));
		SoundTrackManagerScript soundTrack = levelLoader.GetComponent<SoundTrackManagerScript> ();
		soundTrack.DefaultSoundTrack = Prefabs.Clip ("DefaultSoundTrack");
		soundTrack.GameOverPlayerLoseSoundTrack = Prefabs.Clip ("GameOverPlayerLoseSoundTrack");
		soundTrack.GameOverPlayerWonSoundTrack = Prefabs.Clip ("GameOverPlayerWonSoundTrack");
		soundTrack.CreditsSoundTrack = Prefabs.Clip ("CreditsSoundTrack");

		New ("PlayerInfo", levelLoader.transform, typeof(PlayerInfo));
		Listen (New ("EnemyInfo", levelLoader.transform, typeof(EnemyInfo)), "OnEnemyNameDefined", "OnEnemyRatingDefined");
		Listen (New ("Stats", levelLoader.transform, typeof(StatsManagerScript)), "OnGameOver", "OnBonusCaught");
		// The player's side of the battle goes out to the enemy; the network's OnEnemy… messages come in on the script itself.
		Listen (New ("Messages", null, typeof(MessagesReceiverScript)), "OnPlayerPlayed", "OnPlayerIsReady", "OnPlayerNameDefined", "OnPlayerRatingDefined",
			"OnMissileFired", "OnBonusExecuted", "OnGhostShipDeployed", "OnForceFieldDeployed", "OnMultifireFired", "OnPaused", "OnResumed",
			"OnPlayerAimDone", "OnBoardArmadaRedeployed", "OnBoardManualDeploymentStarted");
	}

	// LeaderboardManagerScript's class initializer reads the version, so it joins the persistent root once the version is set.
	private static void KeepLeaderboardManager ()
	{
		Transform levelLoader = LevelLoaderScript.Instance != null ? LevelLoaderScript.Instance.transform : null;

		if (levelLoader != null && levelLoader.GetComponentInChildren<LeaderboardManagerScript> () == null) {
			New<LeaderboardManagerScript> ("Leaderboard", levelLoader).GetComponent<MessageReceiverScript> ().Messages = new[] { "OnGameOver" };
			Achievements (levelLoader);
		}
	}

	// The device each version runs on (SHDevice is told by its host).
	private static SHDeviceGeneration Device (GameVersionFactoryType version)
	{
		switch (version) {
		case GameVersionFactoryType.Android:
			return SHDeviceGeneration.Android;
		case GameVersionFactoryType.iOSHD:
			return SHDeviceGeneration.iPad2Gen;
		case GameVersionFactoryType.MacOSX:
			return SHDeviceGeneration.Mac;
		default:
			return SHDeviceGeneration.iPhone4S;
		}
	}
}
