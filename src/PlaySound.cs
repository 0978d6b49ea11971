/*
 * Keeps the background music source in a static, so other scripts can pause it or reapply the
 * SoundOnOff preference, where only OFF pauses. The static is set in Start, so the static calls
 * need an instance that has started.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour
{
    static AudioSource bgMusic;

    void Start()
    {
        bgMusic = audio;
        BgMusicCheck();
    }

    public static void PauseBgMusic()
    {
        bgMusic.Pause();
    }

    public static void BgMusicCheck()
    {
        if (PlayerPrefs.GetString("SoundOnOff") == "OFF")
        {
            bgMusic.Pause();
        }
        else
        {
            bgMusic.Play();
        }
    }

    public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
    {
        AudioSource.PlayClipAtPoint(clip, position, volume);
    }
}
