/*
 * Leads the player from stop to stop, releasing one zombie wave at each stop. Start puts the
 * player on stops[index], gives that position to FPSrotateScript, and stores running kill totals
 * that include inactive zombies. While FPSrotateScript.positionNo equals index, Update keeps that
 * wave active. Once ZombiCtrlScript.noOfDeath reaches the wave's total, it sets the matching
 * FPSrotateScript flag, point1 to point12, and advances index; nothing more happens until
 * positionNo reaches the new index. At a stop past the last wave, the mission complete dialog
 * appears once and the pause button hides.
 */
using UnityEngine;

public class NextPointScript : MonoBehaviour
{
    /// <summary>
    /// Static, so the stop reached keeps its value when the level is built again in the same run.
    /// </summary>
    public static int index;
    public Transform player;
    public Transform[] stops;
    public GameObject[] zombieWaves;
    public GameObject mission_complete_dialog;
    public GameObject pause_btn;
    private int[] deathsToLeave;
    private bool isMissionComplete;

    void Start()
    {
        player.position = stops[index].position;
        FPSrotateScript.positionNo = index;
        deathsToLeave = new int[zombieWaves.Length];
        int deaths = 0;
        for (int i = 0; i < zombieWaves.Length; i++)
        {
            deaths += zombieWaves[i].GetComponentsInChildren<ZombiCtrlScript>(true).Length;
            // The totals are cumulative: wave sizes 9, 12 and 7 give 9, 21 and 28, and each is
            // compared with the overall kill count.
            deathsToLeave[i] = deaths;
        }
    }

    void Update()
    {
        if (FPSrotateScript.positionNo == index && index < zombieWaves.Length)
        {
            zombieWaves[index].SetActive(true);
            if (ZombiCtrlScript.noOfDeath >= deathsToLeave[index])
            {
                leaveStop();
            }
        }
        else if (FPSrotateScript.positionNo == index && !isMissionComplete)
        {
            isMissionComplete = true;
            mission_complete_dialog.SetActive(true);
            pause_btn.SetActive(false);
        }
    }

    void leaveStop()
    {
        if (index == 0)
        {
            FPSrotateScript.point1 = true;
        }
        else if (index == 1)
        {
            FPSrotateScript.point2 = true;
        }
        else if (index == 2)
        {
            FPSrotateScript.point3 = true;
        }
        else if (index == 3)
        {
            FPSrotateScript.point4 = true;
        }
        else if (index == 4)
        {
            FPSrotateScript.point5 = true;
        }
        else if (index == 5)
        {
            FPSrotateScript.point6 = true;
        }
        else if (index == 6)
        {
            FPSrotateScript.point7 = true;
        }
        else if (index == 7)
        {
            FPSrotateScript.point8 = true;
        }
        else if (index == 8)
        {
            FPSrotateScript.point9 = true;
        }
        else if (index == 9)
        {
            FPSrotateScript.point10 = true;
        }
        else if (index == 10)
        {
            FPSrotateScript.point11 = true;
        }
        else if (index == 11)
        {
            FPSrotateScript.point12 = true;
        }
        index++;
    }
}
