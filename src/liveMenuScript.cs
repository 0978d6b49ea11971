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

    float firstVal = 0.4f;
    float secondVal = 8.0f;
    float thirdVal = 10.0f;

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
            firstVal = 0.4f;
            secondVal = 5.0f;
            thirdVal = 15.0f;
        }

        if (zombie.gameObject.name == "Prisoner")
        {
            firstVal = 0.4f;
            secondVal = 8.0f;
            thirdVal = 12.0f;
        }

        InvokeRepeating("soundCarHit", 1f, 4.172f);
        InvokeRepeating("soundBurningFire", 0.2f, 1.032f);

    }


    void Update()
    {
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
           
            if (myTime < firstVal)
            {
                GetComponent<Animator>().SetFloat("up", 0.0f, 0.0f, Time.deltaTime);
                GetComponent<Animator>().SetFloat("down", 0.2f, 0.2f, Time.deltaTime);
                GetComponent<Animator>().SetFloat("eat", 0.2f, 0.2f, Time.deltaTime);


            }

            else if (myTime >= firstVal && myTime < secondVal)
            {
                GetComponent<Animator>().SetFloat("down", 0.0f, 0.0f, Time.deltaTime);
                GetComponent<Animator>().SetFloat("eat", 0.2f, 0.2f, Time.deltaTime);

            }

            else if (myTime >= secondVal && myTime < thirdVal)
            {
                GetComponent<Animator>().SetFloat("eat", 0.0f, 0.0f, Time.deltaTime);
                GetComponent<Animator>().SetFloat("up", 0.2f, 0.2f, Time.deltaTime);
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
        if (PlayerPrefs.GetString("SoundOnOff") == "ON")
        {
            audio.PlayOneShot(carHitSound, 0.7f); 
        }
    }

    void soundBurningFire()
    {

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
