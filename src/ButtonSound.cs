/*
 * Keeps the sound on/off buttons, the GameManager and NGUI volumes and the mute flag of the audio
 * sources in step. Each toggle then saves the setting through PlayerInfo.SaveValues.
 */
using UnityEngine;

public class ButtonSound : MonoBehaviour
{
    public GameObject SoundOn;
    public GameObject SoundOff;
    AudioSource[] allAudioSources;

    void Awake()
    {
        GameSound();
    }

    public void Unmute()
    {
        SoundOn.SetActive(true);
        SoundOff.SetActive(false);
        Singleton<GameManager>.Instance.soundVolume = 1f;
        NGUITools.soundVolume = 1f;
        allSounds(false);
        PlayerInfo.SaveValues();
    }

    public void Mute()
    {
        SoundOn.SetActive(false);
        SoundOff.SetActive(true);
        Singleton<GameManager>.Instance.soundVolume = 0f;
        NGUITools.soundVolume = 0f;
        allSounds(true);
        PlayerInfo.SaveValues();
    }

    public void GameSound()
    {
        // Sources are gathered only here, and Mute and Unmute act on this cached array, so sources
        // created later keep their own mute state until GameSound runs again.
        allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];

        // The saved volume picks the half: on when above 0, else off.
        if (Singleton<GameManager>.Instance.soundVolume > 0)
        {
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
            allSounds(false);
        }
        else
        {
            SoundOn.SetActive(false);
            SoundOff.SetActive(true);
            allSounds(true);
        }
    }

    /// <summary>
    /// True mutes every cached source and false unmutes them.
    /// </summary>
    void allSounds(bool state)
    {
        foreach (AudioSource audioS in allAudioSources)
        {
            audioS.mute = state;
        }
    }

}
