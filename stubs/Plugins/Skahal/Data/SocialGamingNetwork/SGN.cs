// Replacement for the maker's framework (written from its callers): social gaming network entry point, contracts and data.
using System;
using UnityEngine;

public static class SGN
{
	#region Constructors
	static SGN()
	{
		EngineHost.Resetting += Clear;
	}
	#endregion

	#region Properties
	public static bool Initialized { get; private set; }
	public static ISGNPlayerManager PlayerManager { get; private set; }
	public static ISGNLeaderboardManager LeaderboardManager { get; private set; }
	public static ISGNAchievementManager AchievementManager { get; private set; }
	public static ISGNUIManager UIManager { get; private set; }
	#endregion

	#region Methods
	// authenticatePlayer: log the local player in right away (as the game does when a version is chosen).
	public static void SetFactory(ISGNFactory factory, bool authenticatePlayer)
	{
		if (factory == null)
		{
			throw new ArgumentNullException("factory");
		}

		PlayerManager = factory.CreatePlayerManager();
		LeaderboardManager = factory.CreateLeaderboardManager();
		AchievementManager = factory.CreateAchievementManager();
		UIManager = factory.CreateUIManager();
		Initialized = true;

		if (authenticatePlayer)
		{
			PlayerManager.Login();
		}
	}

	private static void Clear()
	{
		Initialized = false;
		PlayerManager = null;
		LeaderboardManager = null;
		AchievementManager = null;
		UIManager = null;
	}
	#endregion
}

#region Contracts
public interface ISGNFactory
{
	ISGNPlayerManager CreatePlayerManager();
	ISGNLeaderboardManager CreateLeaderboardManager();
	ISGNAchievementManager CreateAchievementManager();
	ISGNUIManager CreateUIManager();
}

public interface ISGNPlayerManager
{
	SGNPlayer Player { get; }
	bool IsLogged { get; }
	event EventHandler<PlayerLoggedInEventArgs> LoggedIn;
	void Login();
}

public interface ISGNLeaderboardManager
{
	void UpdateLeaderboard(SGNLeaderboard leaderboard);
	void GetPlayerScore(SGNLeaderboard leaderboard, SGNPlayer player, Action<int> scoreReceived);
	void GetPlayerRank(SGNLeaderboard leaderboard, SGNPlayer player, Action<int> rankReceived);
}

public interface ISGNAchievementManager
{
	event EventHandler<AchievementUpdatedEventArgs> AchievementUpdated;
	void UpdateAchievement(SGNAchievement achievement);
	void ResetAchievements();
}

public interface ISGNUIManager
{
	bool AllowNotifications { get; set; }
	void ShowAchievements();
	void ShowLeaderboards();
}
#endregion

#region Data
public class SGNPlayer
{
	public SGNPlayer(string id, string name)
	{
		ID = id;
		Name = name;
	}

	public string ID { get; private set; }
	public string Name { get; private set; }
}

public class SGNLeaderboard
{
	public SGNLeaderboard(string id)
	{
		ID = id;
	}

	public string ID { get; private set; }
	public long Score { get; set; }
}

public class SGNAchievement
{
	public SGNAchievement(string id) : this(id, id)
	{
	}

	public SGNAchievement(string id, string name)
	{
		ID = id;
		Name = name;
	}

	public string ID { get; private set; }
	public string Name { get; private set; }
	public float Percent { get; set; }
}

public class PlayerLoggedInEventArgs : EventArgs
{
	public PlayerLoggedInEventArgs(SGNPlayer player)
	{
		Player = player;
	}

	public SGNPlayer Player { get; private set; }
}

public class AchievementUpdatedEventArgs : EventArgs
{
	public AchievementUpdatedEventArgs(SGNAchievement achievement)
	{
		Achievement = achievement;
	}

	public SGNAchievement Achievement { get; private set; }
}
#endregion
