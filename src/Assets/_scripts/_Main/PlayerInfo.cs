/*
 * Exposes the local player's ID, name, rank and rating as static properties backed by SGN and
 * PlayerPrefs. Awake loads the cached rank and rating and subscribes to login, so the ID can be
 * filled in. The rank and rating getters return the cached value at once and refresh it through
 * asynchronous leaderboard callbacks, which also write PlayerPrefs.
 */
using UnityEngine;
using System;
using Skahal.Logging;

public class PlayerInfo : MonoBehaviour
{
		public static string ID {
				get{
						// Pulls the ID from SGN only while none is cached. The OnPlayerIDChanged
						// message is sent only on this path, not when the login handler sets the
						// ID.
						if (string.IsNullOrEmpty (s_id) && SGN.Initialized &&!string.IsNullOrEmpty (SGN.PlayerManager.Player.ID)) {
								s_id = SGN.PlayerManager.Player.ID;
								SHLog.Debug ("Player ID changed!");
								Messenger.Send ("OnPlayerIDChanged", s_id);
						}

						return s_id;
				}
		}
		
		public static string Name {
				get {
						// A stored name wins, then the logged-in SGN name, then the device name
						// with possessive and device-model phrases removed, then "Sailor". None of
						// the fallbacks are saved.
						var name = PlayerPrefs.GetString ("PlayerInfo_Name", string.Empty);
						
						if (string.IsNullOrEmpty (name)) {

								if (SGN.PlayerManager.IsLogged) {
										name = SGN.PlayerManager.Player.Name;										
								}


								if (string.IsNullOrEmpty (name)) {
										name = SystemInfo.deviceName;
								
										name = name.Replace ("’", "'");
										name = name.Replace ("iPhone de ", string.Empty);
										name = name.Replace ("iPhone do ", string.Empty);
										name = name.Replace ("iPhone da ", string.Empty);
										name = name.Replace ("iPod de ", string.Empty);
										name = name.Replace ("iPod do ", string.Empty);
										name = name.Replace ("iPod da ", string.Empty);
										name = name.Replace ("'s iPod", string.Empty);
										name = name.Replace ("'s iPhone", string.Empty);
										name = name.Replace ("'s MacBook Pro", string.Empty);
										name = name.Replace ("'s MacBook Air", string.Empty);
								}

								if (string.IsNullOrEmpty (name)) {
										name = "Sailor";
								}
						}
						
						
						return name;
				}
				
				set { PlayerPrefs.SetString ("PlayerInfo_Name", value); }
		}

		private static int s_playerRank = 0;

		public static int Rank {
				get {
						// Each read starts a new request and returns the previous value, so the
						// first read shows the stored rank.
						SGN.LeaderboardManager.GetPlayerRank (LeaderboardManagerScript.WorldRankingLeaderboard, SGN.PlayerManager.Player, (playerRank) => {
								s_playerRank = playerRank;

								PlayerPrefs.SetInt ("PlayerRank", playerRank);

						});

						return s_playerRank;
				}
		}

		private static int s_playerRating = 0;
		
		public static int Rating {
				get {
						if (SGN.Initialized) {
								SGN.LeaderboardManager.GetPlayerScore (LeaderboardManagerScript.WorldRankingLeaderboard, SGN.PlayerManager.Player, (playerRating) => {

										// The cached rating only ever increases; a lower
										// leaderboard score is ignored.
										if (playerRating > s_playerRating) {
												s_playerRating = playerRating;

												PlayerPrefs.SetInt ("PlayerRating", playerRating);
										}
								});
						}

						return s_playerRating;
				}
		}

		void Awake ()
		{
				s_playerRank = PlayerPrefs.GetInt ("PlayerRank", 0);
				// The rating defaults to 5 when nothing is stored.
				s_playerRating = PlayerPrefs.GetInt ("PlayerRating", 5);

				SGN.PlayerManager.LoggedIn += HandleSGNPlayerManagerLoggedIn;
		}

		private static string s_id = null;

		private void HandleSGNPlayerManagerLoggedIn (object sender, PlayerLoggedInEventArgs e)
		{
				s_id = e.Player.ID;
		}
}
