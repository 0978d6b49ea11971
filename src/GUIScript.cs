/*
 * Makes the static tempHitPoint the player's real hit points: each frame it is clamped to the
 * player's maximum and copied onto fpsPlayer, so other scripts change health through the static.
 * Start seeds it from the player and clears CameraKick.playerIsDead. The first time it drops to
 * zero or below, the failure dialog shows, the pause button hides, time stops and music pauses.
 */
using UnityEngine;

public class GUIScript : MonoBehaviour
{
    public static float tempHitPoint;
    public static bool isAttack;
    public FPSPlayer fpsPlayer;
    public GameObject mission_failed_dialog;
    public GameObject pause_btn;
    private bool isPlayerDead;

    void Start()
    {
        tempHitPoint = fpsPlayer.hitPoints;
        CameraKick.playerIsDead = false;
    }

    void Update()
    {
        if (tempHitPoint > fpsPlayer.maximumHitPoints)
        {
            tempHitPoint = fpsPlayer.maximumHitPoints;
        }
        fpsPlayer.hitPoints = tempHitPoint;

        if (tempHitPoint <= 0 && !isPlayerDead)
        {
            isPlayerDead = true;
            mission_failed_dialog.SetActive(true);
            pause_btn.SetActive(false);
            Canvas_btn_ctrl_script.isPaused = true;
            Time.timeScale = 0;
            PlaySound.PauseBgMusic();
        }
    }
}
