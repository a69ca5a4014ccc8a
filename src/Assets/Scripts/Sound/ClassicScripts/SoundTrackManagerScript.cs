/*
 * Plays looping background music on this object's AudioSource, choosing a clip and volume for each
 * game message: menus, credits, combat start and the won or lost end of a game. Awake starts the
 * default track at once. Play keeps the current clip running when it is asked for again and only
 * adjusts the volume.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(MessageReceiverScript))]
public class SoundTrackManagerScript : MonoBehaviour
{
    #region Fields

    public AudioClip DefaultSoundTrack;
    public AudioClip GameOverPlayerLoseSoundTrack;
    public AudioClip GameOverPlayerWonSoundTrack;
    public AudioClip CreditsSoundTrack;

	private AudioClip m_currentAudioClip;
    
    #endregion

    #region MonoBehaviour methods

    private void Awake()
    {
        OnMainMenuLoaded();
    }
    
    private void Reset()
    {
        var receiver = GetComponent<MessageReceiverScript>();
        // Reset runs when the component is added or reset in the editor, filling the receiver's
        // message list with the handlers defined below.
        receiver.Messages = new string[] { "OnGameOver", "OnMainMenuLoaded", "OnSingleplayerMenuLoaded", "OnCreditsLoaded", "OnCombatStart", "OnPaused", "OnResumed" };
    }

    #endregion

    #region Messaged methods
    
    private void OnGameOver(bool hasPlayerWon)
    {
        if (hasPlayerWon)
        {
            Play(GameOverPlayerWonSoundTrack, 0.9f);
        }
        else
        {
            Play(GameOverPlayerLoseSoundTrack, 0.3f);
        }
    }
    
    private void OnMainMenuLoaded()
    {
        Play(DefaultSoundTrack, 1f);
    }

    private void OnSingleplayerMenuLoaded()
    {
        Play(DefaultSoundTrack, 1f);
    }

    private void OnCreditsLoaded()
    {
        Play(CreditsSoundTrack, 1f);
    }
    
    private void OnCombatStart()
    {
        Play(DefaultSoundTrack, 0.5f);
    }

    private void OnPaused()
    {
        audio.Pause();
    }

    private void OnResumed()
    {
        audio.Play();
    }

    private void OnApplicationPause(bool pause)
    {
        // On returning to the app, playback restarts in every scene except the board scene.
        if (pause == false && Application.loadedLevelName != "BoardScene")
        {
            audio.Play();
        }
    }

    #endregion

    #region Private methods
    
    private void Play(AudioClip audioClip, float volume)
    {
        // Same clip: only the volume changes, so going from the menu to combat start keeps the
        // default track playing and drops it from 1 to 0.5 of the option volume.
        if (audioClip == m_currentAudioClip)
        {
            // Example: volume 0.5 with BackgroundSoundVolume 8 gives 0.5 * 8 / 10 = 0.4.
            audio.volume = volume * Options.BackgroundSoundVolume / 10f;
            return;
        }

        if (m_currentAudioClip != null)
        {
            audio.Stop();
        }

        m_currentAudioClip = audioClip;
        audio.volume = volume * Options.BackgroundSoundVolume / 10f;
        audio.clip = audioClip;
        audio.loop = true;
        audio.Play();
    }

    #endregion
}
