/*
 * Static helpers send combat and level messages through MessagesReceiverScript's shared
 * communicator and handle leaving combat, acting locally instead of messaging outside multiplayer.
 * Every call reads the mode from the level loader instance.
 */
using UnityEngine;
using Skahal.Logging;

public class MessagesSwitchScript
{
    private static LevelLoaderScript Loader{
        get{
            return LevelLoaderScript.Instance;
        }
    }

    public static bool IsServer
    {
        get 
        { 
            if (Loader.GameMode == GameMode.Multiplayer)
            {
                return MessagesReceiverScript.Communicator.IsHost;
            }
            
            return false;   
        }
    }
    
    public static void UpdateEnemyBoard(NetworkView networkView, string shipsPositions, string shipsRotations, string bonusPositionsAndTypes)
    {
        // Joined with '_' to match the split in MessagesReceiverScript.UpdateEnemyBoard, so no
        // part may contain '_'.
        SendMessage("UpdateEnemyBoard", string.Format("{0}_{1}_{2}", shipsPositions, shipsRotations, bonusPositionsAndTypes));
    }

    public static void ExitCombat()
    {
        SHLog.Debug("MessagesSwitchScript exiting combat...");

        if (Loader.GameMode == GameMode.Multiplayer)
        {
            MessagesReceiverScript.Communicator.CloseSession();
        }

        // Time is resumed and both time scales are reset to 1 before the menu loads, so a paused
        // game does not carry its frozen time into the menu.
        TimeManager.Resume(true);
        GUI.enabled = false;
        Time.timeScale = 1;
        EZAnimator.timeScale = 1;
        LevelLoaderScript.Instance.LoadLevel("MainMenuScene");
    }

    private static void SendMessage(string method, string parameter)
    {
        MessagesReceiverScript.Communicator.SendMessage(method, parameter);
    }

    public static void LoadLevel(NetworkView networkView, string levelName, int levelPrefix)
    {
        if (Loader.GameMode == GameMode.Multiplayer)
        {
            // The remote side reaches the same LoadLevelBluetooth path through
            // MessagesReceiverScript.LoadLevel.
            SendMessage("LoadLevel", levelName);
            LevelLoaderScript.Instance.SendMessage("LoadLevelBluetooth", levelName);
        }
        else
        {
            LevelLoaderScript.Instance.LoadLevel(levelName);
        }
    }
}
