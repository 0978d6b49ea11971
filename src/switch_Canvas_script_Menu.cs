/*
 * Shows either the main canvas or the mission canvas, following
 * Canvas_btn_ctrl_script.isPlayBtnClicked. Start applies the flag, and Update reapplies it only
 * when it differs from what was last shown.
 */
using UnityEngine;

public class switch_Canvas_script_Menu : MonoBehaviour
{
    public static bool returnFromGame;
    public GameObject mainCanvas;
    public GameObject missionCanvas;
    private bool isMissionCanvasShown;

    void Start()
    {
        showCanvas();
    }

    void Update()
    {
        if (isMissionCanvasShown != Canvas_btn_ctrl_script.isPlayBtnClicked)
        {
            showCanvas();
        }
    }

    void showCanvas()
    {
        isMissionCanvasShown = Canvas_btn_ctrl_script.isPlayBtnClicked;
        mainCanvas.SetActive(!isMissionCanvasShown);
        missionCanvas.SetActive(isMissionCanvasShown);
    }
}
