/*
 * Each frame, acts on the button flags that Canvas_btn_ctrl_script sets, clearing each flag first
 * so that one click toggles once. The sound flag flips soundEffects between 1 and 0 and saves it
 * as DeathSoundEffect. The music flag flips the SoundOnOff preference, where anything but OFF
 * counts as on, and PlaySound.BgMusicCheck then applies it.
 */
using UnityEngine;

public class MyAudioSettings : MonoBehaviour
{
    public static int soundEffects = 1;

    void Update()
    {
        if (Canvas_btn_ctrl_script.isSoundBtnClicked)
        {
            Canvas_btn_ctrl_script.isSoundBtnClicked = false;
            if (soundEffects == 1)
            {
                soundEffects = 0;
            }
            else
            {
                soundEffects = 1;
            }
            PlayerPrefs.SetInt("DeathSoundEffect", soundEffects);
        }
        if (Canvas_btn_ctrl_script.isMusicBtnClicked)
        {
            Canvas_btn_ctrl_script.isMusicBtnClicked = false;
            if (PlayerPrefs.GetString("SoundOnOff") == "OFF")
            {
                PlayerPrefs.SetString("SoundOnOff", "ON");
            }
            else
            {
                PlayerPrefs.SetString("SoundOnOff", "OFF");
            }
            PlaySound.BgMusicCheck();
        }
    }
}
