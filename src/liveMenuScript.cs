/*
 * Animates a menu-scene zombie and loops ambient sounds, keyed on the zombie's object name and the
 * "SoundOnOff" PlayerPrefs string. A "WarZombie" holds its attack blend, while the others cycle
 * down, eat and up phases timed by myTime, whose bounds Start sets per name. Two InvokeRepeating
 * timers replay car-hit and fire clips, and Update applies mute and listener volume every frame.
 */
using UnityEngine;

public class liveMenuScript : MonoBehaviour
{
    private float t;
    float myTime;
    static int i = 0;
    public GameObject zombie;
    public AudioClip carHitSound;
    public AudioClip burningFire;
    public static bool isPlayBurning;

    /// <summary>
    /// Phase ends in seconds of myTime; Yaku and Prisoner override them in Start.
    /// </summary>
    float downUntil = 0.4f;
    float eatUntil = 8.0f;
    float upUntil = 10.0f;

    void Start()
    {
        if(PlayerPrefs.GetString("SoundOnOff") == "ON")
        {
            audio.mute = false;
            audio.volume = 1f;
            AudioListener.volume = 1f;

        } 

        if (zombie.gameObject.name == "Yaku")
        {
            downUntil = 0.4f;
            eatUntil = 5.0f;
            upUntil = 15.0f;
        }

        if (zombie.gameObject.name == "Prisoner")
        {
            downUntil = 0.4f;
            eatUntil = 8.0f;
            upUntil = 12.0f;
        }

        // Clip timers start after 1 and 0.2 seconds, then repeat every 4.172 and 1.032 seconds.
        InvokeRepeating("soundCarHit", 1f, 4.172f);
        InvokeRepeating("soundBurningFire", 0.2f, 1.032f);

    }


    void Update()
    {
        // Any value other than "OFF", including an unset key, counts as sound on here.
        if (PlayerPrefs.GetString("SoundOnOff") == "OFF")
        {
            audio.mute = true;
            audio.volume = 0f;
            AudioListener.volume = 0f;
        }
        else
        {
            audio.volume = 1f;
            audio.mute = false;

            AudioListener.volume = 1f;
        }
        myTime += Time.deltaTime;
        if (zombie.gameObject.name == "WarZombie")
        {
            GetComponent<Animator>().SetFloat("attack", 0.2f, 0.2f, Time.deltaTime);
        }
        else
        {
           
            // Prisoner, for example, goes down until 0.4 s, eats until 8 s and rises until 12 s;
            // past upUntil no branch runs.
            if (myTime < downUntil)
            {
                GetComponent<Animator>().SetFloat("up", 0.0f, 0.0f, Time.deltaTime);
                GetComponent<Animator>().SetFloat("down", 0.2f, 0.2f, Time.deltaTime);
                GetComponent<Animator>().SetFloat("eat", 0.2f, 0.2f, Time.deltaTime);


            }

            else if (myTime >= downUntil && myTime < eatUntil)
            {
                GetComponent<Animator>().SetFloat("down", 0.0f, 0.0f, Time.deltaTime);
                GetComponent<Animator>().SetFloat("eat", 0.2f, 0.2f, Time.deltaTime);

            }

            else if (myTime >= eatUntil && myTime < upUntil)
            {
                GetComponent<Animator>().SetFloat("eat", 0.0f, 0.0f, Time.deltaTime);
                GetComponent<Animator>().SetFloat("up", 0.2f, 0.2f, Time.deltaTime);
                // Every frame in the up phase schedules waitFunc five seconds out, which zeroes
                // myTime and restarts the cycle.
                Invoke("waitFunc", 5f);

            }
        }
    }

    void waitFunc()
    {
        myTime = 0f;
    }

    void soundCarHit()
    {
        // Only the exact string "ON" plays this clip.
        if (PlayerPrefs.GetString("SoundOnOff") == "ON")
        {
            audio.PlayOneShot(carHitSound, 0.7f); 
        }
    }

    void soundBurningFire()
    {

        // The fire clip starts whatever the setting; the lines below then set mute and listener
        // volume.
        audio.PlayOneShot(burningFire, 0.9f);
        if (PlayerPrefs.GetString("SoundOnOff") == "ON")
        {
            audio.volume = 1f;
            audio.mute = false;
            AudioListener.volume = 1f;
        }
        else
        {
            audio.volume = 0f;
            audio.mute = true;
            AudioListener.volume = 0f;
        }

    }

}
