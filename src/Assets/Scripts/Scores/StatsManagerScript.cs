/*
 * Keeps per-player counters of battles, victories by mode and AI level, the win streak and bonuses
 * caught, updated from game messages. Every property reads and writes through GetInt and SetInt,
 * which prefix the key with the player ID, store the value in PlayerPrefs and mirror it in a
 * static cache. Each update broadcasts a matching Messenger message so listeners can react to the
 * new count.
 */
using UnityEngine;
using System.Collections.Generic;

public class StatsManagerScript : MonoBehaviour 
{
    #region Fields

    /// <summary>
    /// Maps each prefixed key to its last known value; GetInt fills it lazily from PlayerPrefs and
    /// SetInt writes through, so reads after the first skip PlayerPrefs until the cache is cleared.
    /// </summary>
    private static Dictionary<string, int> s_cache = new Dictionary<string, int>();

    #endregion

    #region Properties

    public static int BattlesPlayedCount 
    { 
        get
        {
            return GetInt("BattlesPlayedCount");
        } 

        private set
        {
            SetInt("BattlesPlayedCount", value);
        }
    }

    public static int EasyModeVictoriesCount 
    { 
        get
        {
            return GetInt("EasyModeVictoriesCount");
        } 

        set
        {
            SetInt("EasyModeVictoriesCount", value);
        }
    }

    public static int MediumModeVictoriesCount 
    { 
        get
        {
            return GetInt("MediumModeVictoriesCount");
        } 

        set
        {
            SetInt("MediumModeVictoriesCount", value);
        }
    }

    public static int HardModeVictoriesCount 
    { 
        get
        {
            return GetInt("HardModeVictoriesCount");
        } 

        set
        {
            SetInt("HardModeVictoriesCount", value);
        }
    }

    public static int ExtremeModeVictoriesCount 
    { 
        get
        {
            return GetInt("ExtremeModeVictoriesCount");
        } 

        private set
        {
            SetInt("ExtremeModeVictoriesCount", value);
        }
    }

    public static int MultiplayerModeVictoriesCount 
    { 
        get
        {
            return GetInt("MultiplayerModeVictoriesCount");
        } 

        private set
        {
            SetInt("MultiplayerModeVictoriesCount", value);
        }
    }

    public static int ContinuousVictories
    {
        get
        {
            return GetInt("ContinuousVictories");
        }

        private set
        {
            SetInt("ContinuousVictories", value);
        }
    }

    public static int BonusCaughtCount
    {
        get
        {
            return GetInt("BonusCaughtCount");
        }
        
        private set
        {
            SetInt("BonusCaughtCount", value);
        }
    }

    #endregion

    #region Messaged methods

    void OnGameOver(bool playerHasWon)
    {
        //Games won
        if (playerHasWon)
        {
            // Only Multiplayer and SinglePlayer have cases; any other mode adds to the streak and
            // to battles played but to no victory counter.
            switch (LevelLoaderScript.Instance.GameMode)
            {
                case GameMode.Multiplayer:
                    MultiplayerModeVictoriesCount++;
                    Messenger.Send("OnMultiplayerModeVictoriesCountUpdated");
                    break;
                
                case GameMode.SinglePlayer:
                    switch (LevelLoaderScript.Instance.SinglePlayerAILevel)
                    {
                        case SinglePlayerAILevel.Easy : EasyModeVictoriesCount++; Messenger.Send("OnEasyModeVictoriesCountUpdated"); break;
                        case SinglePlayerAILevel.Medium : MediumModeVictoriesCount++; Messenger.Send("OnMediumModeVictoriesCountUpdated"); break;
                        case SinglePlayerAILevel.Hard : HardModeVictoriesCount++; Messenger.Send("OnHardModeVictoriesCountUpdated"); break;
                        case SinglePlayerAILevel.Extreme : ExtremeModeVictoriesCount++; Messenger.Send("OnExtremeModeVictoriesCountUpdated"); break;
                    }
                    break;
            }

            // Each ++ is a get then a set, so the value is read from the cache or PlayerPrefs,
            // incremented and written back to both.
            ContinuousVictories++;
        }
        //Lost
        else
        {
            // A loss resets the streak to 0; battles played is counted on both paths.
            ContinuousVictories = 0;
        }

        //Games played
        BattlesPlayedCount++; 

		Messenger.Send("OnBattlesPlayedCountUpdated");

        //Clear cache
        s_cache.Clear();
    }

    void OnBonusCaught()
    {
        // Bonuses count only on the local player's turn.
        if (PlayerScript.Instance.IsMyTurn)
        {
            BonusCaughtCount++;
            Messenger.Send("OnBonusCaughtCountUpdated");
        }
    }

    #endregion

    #region Private methods
    
    private static string GetUniqueKey(string key)
    {
        // Example: ID 7 and key "BonusCaughtCount" give "7_BonusCaughtCount", so each player ID
        // keeps its own counters on the same device.
        return PlayerInfo.ID + "_" + key;
    }

    private static void SetInt(string key, int value)
    {
        string uniqueKey = GetUniqueKey(key);
        PlayerPrefs.SetInt(uniqueKey, value);
        s_cache[uniqueKey] = value;
    }

    private static int GetInt(string key)
    {
        string uniqueKey = GetUniqueKey(key);

        if (!s_cache.ContainsKey(uniqueKey))
        {
            // A key absent from PlayerPrefs reads as 0, which is then cached like any stored
            // value.
            s_cache.Add(uniqueKey, PlayerPrefs.GetInt(uniqueKey, 0));
        }

        return s_cache[uniqueKey];
    }

    #endregion

    #region Public methods

    public static void ClearCache()
    {
        // Forces the next read of each counter back to PlayerPrefs.
        s_cache.Clear();
    }

    #endregion
}
