/*
 * Pauses and resumes the game by freezing Time.timeScale, muting audio and broadcasting OnPaused
 * or OnResumed. LevelLoaderScript.IsPaused guards both, so repeated calls do nothing. The static
 * constructor also pauses on an application pause event during combat in the board scene, except
 * in the macOS editor.
 */
using System;
using UnityEngine;

public static class TimeManager {

    static TimeManager() {
        // This subscription exists only once the class is first touched, since that is when a
        // static constructor runs.
        SH.ApplicationPaused += delegate (object a, EventArgs b) 
        {
            if ((Application.platform != RuntimePlatform.OSXEditor) &&
                LevelLoaderScript.IsBoardScene() &&
                CombatInfoScript.Instance.Occurring
            ) {
                Pause(true);
            }
        };
    }

    public static bool Paused {
        get { return LevelLoaderScript.IsPaused; }
    }

    public static void Pause(bool playerHasPaused) {
        if (!LevelLoaderScript.IsPaused) {
            LevelLoaderScript.IsPaused = true;
            ChangeState();

            AudioListenerHelper.TurnOff();

            Messenger.Send("OnPaused", playerHasPaused);
        }
    }

    public static void Resume(bool playerHasResumed) {
        if (LevelLoaderScript.IsPaused) {
            Resources.UnloadUnusedAssets();
            GC.Collect();

            LevelLoaderScript.IsPaused = false;
            ChangeState();

            AudioListenerHelper.TurnOn();

            Messenger.Send("OnResumed", playerHasResumed);
        }
    }

    #region Private methods

    static void ChangeState() {
        Time.timeScale = LevelLoaderScript.IsPaused ? 0 : 1;
    }

    #endregion
}
