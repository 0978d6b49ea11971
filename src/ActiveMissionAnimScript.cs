/*
 * Keeps the unlocked mission count, 1 by default, and reloads the saved unlockPoint preference
 * when started.
 */
using UnityEngine;

public class ActiveMissionAnimScript : MonoBehaviour
{
    public static int unlockPoint = 1;

    void Start()
    {
        if (PlayerPrefs.HasKey("unlockPoint"))
        {
            unlockPoint = PlayerPrefs.GetInt("unlockPoint");
        }
    }
}
