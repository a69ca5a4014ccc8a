// Replacement for the maker's framework (written from its callers): social gaming network kept in PlayerPrefs on this machine.
using System;
using System.Collections.Generic;
using System.Globalization;
using Skahal.Infrastructure.Framework.Commons.Mobile;
using UnityEngine;

namespace Skahal.SocialGamingNetwork
{
	// Factory whose four managers are one session kept under its own PlayerPrefs key prefix.
	public abstract class SHPrefsSGNFactoryBase : ISGNFactory
	{
		private readonly string m_keyPrefix, m_outputPrefix;
		private SHPrefsSocialGamingNetwork m_session;

		protected SHPrefsSGNFactoryBase(string keyPrefix, string outputPrefix)
		{
			m_keyPrefix = keyPrefix;
			m_outputPrefix = outputPrefix;
		}

		private SHPrefsSocialGamingNetwork Session
		{
			get { return m_session ?? (m_session = new SHPrefsSocialGamingNetwork(m_keyPrefix, m_outputPrefix)); }
		}

		public ISGNPlayerManager CreatePlayerManager() { return Session; }
		public ISGNLeaderboardManager CreateLeaderboardManager() { return Session; }
		public ISGNAchievementManager CreateAchievementManager() { return Session; }
		public ISGNUIManager CreateUIManager() { return Session; }
	}

	public class SHPrefsSocialGamingNetwork : ISGNPlayerManager, ISGNLeaderboardManager, ISGNAchievementManager, ISGNUIManager
	{
		#region Fields
		private const string LeaderboardKind = "Leaderboard", AchievementKind = "Achievement";
		private readonly string m_keyPrefix, m_outputPrefix;
		private SGNPlayer m_player = new SGNPlayer(null, null);
		#endregion

		public SHPrefsSocialGamingNetwork(string keyPrefix, string outputPrefix)
		{
			m_keyPrefix = keyPrefix;
			m_outputPrefix = outputPrefix;
		}

		#region Player
		public event EventHandler<PlayerLoggedInEventArgs> LoggedIn;

		public SGNPlayer Player { get { return m_player; } }
		public bool IsLogged { get; private set; }

		public string LocalPlayerID
		{
			get { return SHDeviceIdentity.GetId(m_keyPrefix + "PlayerID"); }
		}

		public void Login()
		{
			var name = PlayerPrefs.GetString("PlayerInfo_Name", string.Empty);
			m_player = new SGNPlayer(LocalPlayerID, string.IsNullOrEmpty(name) ? SystemInfo.deviceName : name);
			IsLogged = true;

			if (LoggedIn != null)
			{
				LoggedIn(this, new PlayerLoggedInEventArgs(m_player));
			}
		}

		private bool IsLocal(SGNPlayer player)
		{
			return player != null && !string.IsNullOrEmpty(player.ID) && player.ID == LocalPlayerID;
		}
		#endregion

		#region Leaderboards
		public void UpdateLeaderboard(SGNLeaderboard leaderboard)
		{
			if (leaderboard == null || string.IsNullOrEmpty(leaderboard.ID))
			{
				return;
			}

			var score = (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, leaderboard.Score));

			if (!IsKept(LeaderboardKind, leaderboard.ID) || score > GetScore(leaderboard.ID))
			{
				PlayerPrefs.SetInt(Key(LeaderboardKind, leaderboard.ID), score);
				Keep(LeaderboardKind, leaderboard.ID);
			}
		}

		public void GetPlayerScore(SGNLeaderboard leaderboard, SGNPlayer player, Action<int> scoreReceived)
		{
			if (leaderboard != null && scoreReceived != null)
			{
				scoreReceived(IsLocal(player) && IsKept(LeaderboardKind, leaderboard.ID) ? GetScore(leaderboard.ID) : 0);
			}
		}

		public void GetPlayerRank(SGNLeaderboard leaderboard, SGNPlayer player, Action<int> rankReceived)
		{
			if (leaderboard != null && rankReceived != null)
			{
				rankReceived(IsLocal(player) ? GetRank(leaderboard.ID) : 0);
			}
		}

		private int GetScore(string id)
		{
			return PlayerPrefs.GetInt(Key(LeaderboardKind, id), 0);
		}

		// Only this machine's player keeps scores: first once a score is kept, unranked before.
		private int GetRank(string id)
		{
			return IsKept(LeaderboardKind, id) ? 1 : 0;
		}
		#endregion

		#region Achievements
		public event EventHandler<AchievementUpdatedEventArgs> AchievementUpdated;

		public void UpdateAchievement(SGNAchievement achievement)
		{
			if (achievement == null || string.IsNullOrEmpty(achievement.ID))
			{
				return;
			}

			var percent = Mathf.Clamp(achievement.Percent, 0f, 100f);

			if (percent <= GetPercent(achievement.ID))
			{
				return;
			}

			PlayerPrefs.SetFloat(Key(AchievementKind, achievement.ID), percent);
			Keep(AchievementKind, achievement.ID);
			var updated = new SGNAchievement(achievement.ID, achievement.Name) { Percent = percent };

			if (AllowNotifications && percent >= 100f)
			{
				EngineHost.Output(m_outputPrefix + "achievement unlocked: " + updated.Name);
			}

			if (AchievementUpdated != null)
			{
				AchievementUpdated(this, new AchievementUpdatedEventArgs(updated));
			}
		}

		public void ResetAchievements()
		{
			foreach (var id in GetKept(AchievementKind))
			{
				PlayerPrefs.SetFloat(Key(AchievementKind, id), 0f);
			}

			PlayerPrefs.SetString(m_keyPrefix + AchievementKind + "s", string.Empty);
		}

		private float GetPercent(string id)
		{
			return IsKept(AchievementKind, id) ? PlayerPrefs.GetFloat(Key(AchievementKind, id), 0f) : 0f;
		}
		#endregion

		#region UI
		public bool AllowNotifications { get; set; }

		public void ShowLeaderboards()
		{
			Show(LeaderboardKind, id => string.Format("{0}: {1} (rank {2})", id, GetScore(id), GetRank(id)));
		}

		public void ShowAchievements()
		{
			Show(AchievementKind, id => string.Format("{0}: {1}%", id, GetPercent(id).ToString("0.##", CultureInfo.InvariantCulture)));
		}

		private void Show(string kind, Func<string, string> describe)
		{
			var ids = GetKept(kind);

			if (ids.Count == 0)
			{
				EngineHost.Output(m_outputPrefix + kind.ToLowerInvariant() + "s: none");
			}

			foreach (var id in ids)
			{
				EngineHost.Output(m_outputPrefix + kind.ToLowerInvariant() + " " + describe(id));
			}
		}
		#endregion

		#region Kept ids
		private string Key(string kind, string id)
		{
			return m_keyPrefix + kind + "_" + id;
		}

		private List<string> GetKept(string kind)
		{
			var ids = PlayerPrefs.GetString(m_keyPrefix + kind + "s", string.Empty);
			return new List<string>(ids.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
		}

		private bool IsKept(string kind, string id)
		{
			return GetKept(kind).Contains(id);
		}

		private void Keep(string kind, string id)
		{
			var ids = GetKept(kind);

			if (!ids.Contains(id))
			{
				ids.Add(id);
				PlayerPrefs.SetString(m_keyPrefix + kind + "s", string.Join(";", ids.ToArray()));
			}
		}
		#endregion
	}
}
