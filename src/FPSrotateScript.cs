/*
 * Runs a scripted tour of a first-person player through a fixed chain of stages, working with
 * FPSmoveScript through shared static flags. A stage starts when a static pointN flag is raised.
 * Update then turns this object's yaw toward a target, turns camCtrlStript off, and one second
 * later a waitForMove method raises the matching FPSmoveScript position flag and may open an "add
 * weapon" or "congratulation" popup. A later afterP flag runs the second half of the stage: either
 * an immediate hand-back or another turn followed by a delayed waitAfter method. A hand-back
 * re-enables mouse look, resets the SmoothMouseLook angles, counts positionNo up, can raise the
 * saved unlockPoint, and may freeze time until a screen tap dismisses the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using Heyzap;

public class FPSrotateScript : MonoBehaviour
{
    /// <summary>
    /// Static so other scripts can start a turn stage. Update's chain only runs the first true
    /// pointN in order each frame, so if two are set, the lower number runs first.
    /// </summary>
    public static bool point1;
    public static bool point2;
    public static bool point3;
    public static bool point4;
    public static bool point5;
    public static bool point6;
    public static bool point7;
    public static bool point8;
    public static bool point9;
    public static bool point10;
    public static bool point11;
    public static bool point12;
    /// <summary>
    /// Counted up by one at every hand-back in this class, and never reset here.
    /// </summary>
    public static int positionNo;
    /// <summary>
    /// Look targets for the turn stages. The numbered 8_x and 9_x targets are aimed at one after
    /// another by the chained afterP8 and afterP9 sub-stages.
    /// </summary>
    public Transform position1;
    public Transform position2;
    public Transform position3;
    public Transform position4;
    public Transform position5;
    public Transform position6;
    public Transform position7;
    public Transform position8_1;
    public Transform position8_2;
    public Transform position8_3;
    public Transform position8_4;
    public Transform position8_5;
    public Transform position8_6;
    public Transform position8_7;
    public Transform position8_8;
    public Transform position8_9;
    public Transform position9_1;
    public Transform position9_2;
    public Transform position9_3;
    public Transform position10;
    public Transform position11;
    public Transform position12;
    /// <summary>
    /// These are look targets used only by the afterP turn stages, not by the pointN stages.
    /// </summary>
    public Transform bathCurtons;
    public Transform RoomA1;
    public Transform RoomB1;
    public Transform RoomC1;
    public Transform RoomA2;
    public Transform RoomB2;
    public Transform RoomC2;
    public Transform pillar;
    /// <summary>
    /// Disabled on the first frame of every pointN stage so the slerp alone steers the view. It is
    /// enabled again at each hand-back.
    /// </summary>
    public SmoothMouseLook camCtrlStript;
    /// <summary>
    /// The Slerp fraction per frame is Time.deltaTime * 5. At 60 fps that is about 0.083 of the
    /// remaining angle each frame, so the turn eases in toward the target rather than finishing in
    /// a fixed time.
    /// </summary>
    private float rotationSpeed = 5f;
    /// <summary>
    /// flag guards the pointN branches and flag2 guards the afterP branches. Each is cleared on the
    /// first frame of a stage so that stage's Invoke is scheduled only once, and the invoked method
    /// sets it true again for the next stage.
    /// </summary>
    private bool flag = true;
    private bool flag2 = true;
    /// <summary>
    /// These form the second half of each stage. Update checks them in order in its own else-if
    /// chain, independent of the pointN chain, so one pointN branch and one afterP branch can both
    /// run in the same frame.
    /// </summary>
    public static bool afterP1;
    public static bool afterP2;
    public static bool afterP3;
    public static bool afterP4_1;
    public static bool afterP4_2;
    public static bool afterP5;
    public static bool afterP6;
    public static bool afterP7;
    public static bool afterP8_1;
    public static bool afterP8_2;
    public static bool afterP8_3;
    public static bool afterP8_4;
    public static bool afterP8_5;
    public static bool afterP8_6;
    public static bool afterP8_7;
    public static bool afterP8_8;
    public static bool afterP8_9;
    public static bool afterP9_1;
    public static bool afterP9_2;
    public static bool afterP9_3;
    public static bool afterP10_1;
    public static bool afterP10_2;
    public static bool afterP11;
    public static bool afterP12;
    /// <summary>
    /// Read every frame by Update. False writes player.inputY = 1 and true writes 0. The stages
    /// that clear it therefore move the walker while they turn.
    /// </summary>
    public static bool isMoveable = true;
    public FPSRigidBodyWalker player;
    public PlayerWeapons playerWeapon;
    public WeaponBehavior weaponBehaviour;
    public GameObject canvas_add_weapon;
    public GameObject canvas_congratulation;
    public Image setAddedWeaponImg;
    public Sprite mp5Sprite;
    public Sprite ak47Sprite;
    public Sprite sniperSprite;
    public Sprite shootgunSprite;
    /// <summary>
    /// A full-screen rectangle in pixel coordinates, used as the tap area for dismissing popups. It
    /// is sized once in Start, so later screen-size changes are not reflected.
    /// </summary>
    public Rect weaponAdded;
    public Text weaponNametext;
    public Image weaponAddedImg;
    public Text congrateTxt, tapToContinueTxt;
    public Image congtatesImage;
    public Text congratsTapToContinue;
    /// <summary>
    /// Set true only after a popup has been open for its delay (0.8 s or 1.5 s). Taps before that
    /// are ignored. It is cleared again 3 s after a tap.
    /// </summary>
    private bool waitToContinue;
    /// <summary>
    /// These banner options are built in Start and used by ShowAds.
    /// </summary>
    HZBannerShowOptions showOptions;
    /// <summary>
    /// Cleared the first time the add-weapon popup is dismissed by a tap.
    /// </summary>
    bool showAd;

    void Start()
    {
        // 0 * Screen.width is just 0, so the rectangle runs from (0,0) to (width,height). That
        // matches the pixel space of Input.mousePosition, so any on-screen tap falls inside it.
        weaponAdded = new Rect(0 * Screen.width, 0 * Screen.height, Screen.width, Screen.height);
        showAd = true;
        //Top Banner Ads
        showOptions = new HZBannerShowOptions();
        // Heyzap takes the banner placement as a string.
        showOptions.Position = "top";

    }
    /// <summary>
    /// Invoked 3 s after a tap. From then on, taps are ignored until the next popup calls
    /// waitToContinueTrue.
    /// </summary>
    void waitForToContinueFalse()
    {
        waitToContinue = false;
    }

    void Update()
    {
        // GetMouseButton is true on every frame the button is held, not only the first. During one
        // long press this block can run several times and schedule its Invokes more than once, and
        // each extra call repeats the same hide or reset.
        if (weaponAdded.Contains(Input.mousePosition) && Input.GetMouseButton(0) && waitToContinue)
        {
            if (canvas_congratulation.activeSelf)
            {
                // Driving the "weapon" parameter to 0 with a damp time of 0 sets it at once, which
                // plays the popup's close. The canvas itself is switched off 0.4 s later.
                congtatesImage.GetComponent<Animator>().SetFloat("weapon", 0, 0, Time.deltaTime);
                congratsTapToContinue.GetComponent<Animator>().SetFloat("weapon", 0, 0, Time.deltaTime);
                Invoke("CongratulationFalse", 0.4f);
                // 0.000001f is exactly the value written by timeScaleZero and
                // timeScaleZeroForCongrats, so this exact comparison only undoes a pause made by
                // this class. Restoring the scale in the same frame also keeps the 0.4 s Invoke
                // above from stretching, because Invoke delays run in scaled time.
                if (Time.timeScale == 0.000001f)
                {
                    Time.timeScale = 1;
                }
            }
            // The same tap is checked against both popups independently, so if both canvases are
            // active, one tap closes both.
            if (canvas_add_weapon.activeSelf)
            {
                weaponAddedImg.GetComponent<Animator>().SetFloat("weapon", 0, 0, Time.deltaTime);
                congrateTxt.GetComponent<Animator>().SetFloat("weapon", 0, 0, Time.deltaTime);
                tapToContinueTxt.GetComponent<Animator>().SetFloat("weapon", 0, 0, Time.deltaTime);
                Invoke("addWeaponFalse", 0.4f);
                if (Time.timeScale == 0.000001f)
                {
                    Time.timeScale = 1;
                    // When timeScaleZero froze time, it left the weapon switch undone. The switch
                    // happens here, on dismissal, instead.
                    changeWeaponsWhenAdded();
                }
                if (showAd)
                {
                    showAd = false;
                }
            }
            // Closes the tap window 3 s from now, so the next popup must re-arm it through
            // waitToContinueTrue.
            Invoke("waitForToContinueFalse", 3);
        }

        // Each turn stage slerps the full rotation toward the vector to its target, then keeps
        // only the yaw. The body therefore stays upright even when the target sits higher or lower
        // than this object.
        if (point1)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position1.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            // On the first frame of the stage, this schedules the stage's waitForMove for 1 s
            // later and hands the view to the slerp. The turn keeps going each frame until that
            // method clears the pointN flag.
            if (flag)
            {
                flag = false;
                Invoke("waitForMove1", 1);
                camCtrlStript.enabled = false;
            }
        }
        else if (point2)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position2.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag)
            {
                flag = false;
                Invoke("waitForMove2", 1);
                camCtrlStript.enabled = false;
            }
        }
        else if (point3)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position3.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag)
            {
                flag = false;
                Invoke("waitForMove3", 1);
                camCtrlStript.enabled = false;
            }
        }
        else if (point4)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position2.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag)
            {
                flag = false;
                Invoke("waitForMove4_1", 1);
                camCtrlStript.enabled = false;
            }
        }
        else if (point5)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position5.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag)
            {
                flag = false;
                Invoke("waitForMove5", 1);
                camCtrlStript.enabled = false;
            }
        }
        else if (point6)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position6.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag)
            {
                flag = false;
                Invoke("waitForMove6", 1);
                camCtrlStript.enabled = false;
            }
        }
        else if (point7)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position7.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag)
            {
                flag = false;
                Invoke("waitForMove7", 1);
                camCtrlStript.enabled = false;
            }
        }
        else if (point8)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position8_1.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag)
            {
                flag = false;
                Invoke("waitForMove8_1", 1);
                camCtrlStript.enabled = false;
            }
        }
        else if (point9)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position9_1.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag)
            {
                flag = false;
                Invoke("waitForMove9_1", 1);
                camCtrlStript.enabled = false;
            }
        }
        else if (point10)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position9_2.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag)
            {
                flag = false;
                Invoke("waitForMove10_1", 1);
                camCtrlStript.enabled = false;
            }
        }
        else if (point11)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position11.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag)
            {
                flag = false;
                Invoke("waitForMove11", 1);
                camCtrlStript.enabled = false;
            }
        }
        else if (point12)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position12.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag)
            {
                flag = false;
                Invoke("waitForMove12", 1);
                camCtrlStript.enabled = false;
            }
        }
        // Written every frame whatever the stage, so player.inputY always reflects the current
        // isMoveable.
        if (!isMoveable)
        {
            player.inputY = 1;
        }
        else
        {
            player.inputY = 0;
        }

        // afterP1, afterP2 and afterP4_2 finish in a single frame without a turn. Each clears its
        // own flag first so the block cannot run again on the next frame.
        if (afterP1)
        {
            camCtrlStript.enabled = true;
            afterP1 = false;
            isMoveable = true;
            // The hand-back repeated at every stage end resets both static SmoothMouseLook angles
            // to 0 and raises newValue.
            SmoothMouseLook.rotationX = 0;
            SmoothMouseLook.rotationY = 0;
            positionNo++;
            SmoothMouseLook.newValue = true;
            // unlockPoint is only ever raised, and saved under the "unlockPoint" key. For example,
            // with a stored 5, finishing this stage leaves it at 5, while with a stored 1 it
            // becomes 2.
            if(ActiveMissionAnimScript.unlockPoint < 2)
            {
                 ActiveMissionAnimScript.unlockPoint = 2;
                 PlayerPrefs.SetInt("unlockPoint", 2);
            }
            // Unlike unlockPoint, this is assigned unconditionally, so it always names the stage
            // just reached.
            Canvas_btn_ctrl_script.noOfMissionStart = 2;
            // Half a second later, timeScaleZero either freezes time behind the open add-weapon
            // popup or switches weapon straight away.
            Invoke("timeScaleZero", 0.5f);
        }
        else if (afterP2)
        {
            camCtrlStript.enabled = true;
            afterP2 = false;
            isMoveable = true;
            SmoothMouseLook.rotationX = 0;
            SmoothMouseLook.rotationY = 0;
            positionNo++;
            SmoothMouseLook.newValue = true;
            if (ActiveMissionAnimScript.unlockPoint < 3)
            {
                ActiveMissionAnimScript.unlockPoint = 3;
                PlayerPrefs.SetInt("unlockPoint", 3);
            }
            Canvas_btn_ctrl_script.noOfMissionStart = 3;
            // This stage ends with the congratulation popup, so it pauses through
            // timeScaleZeroForCongrats and does not switch weapon.
            Invoke("timeScaleZeroForCongrats", 0.5f);
        }
        else if (afterP3)
        {
            // The afterP turn stages aim at their target the same way as the pointN stages. Their
            // delayed method, mostly 0.5 s later, ends the stage or chains to the next sub-stage.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(bathCurtons.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag2)
            {
                flag2 = false;
                Invoke("waitAfterP3", 0.5f);
            }
        }
        else if (afterP4_1)
        {
            // Clearing isMoveable makes Update push player.inputY to 1 for as long as this turn
            // lasts.
            isMoveable = false;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position4.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag2)
            {
                flag2 = false;
                Invoke("waitForMove4_2", 0.5f);
            }
        }
        else if (afterP4_2)
        {
            camCtrlStript.enabled = true;
            afterP4_2 = false;
            isMoveable = true;
            SmoothMouseLook.rotationX = 0;
            SmoothMouseLook.rotationY = 0;
            positionNo++;
            SmoothMouseLook.newValue = true;
            if (ActiveMissionAnimScript.unlockPoint < 4)
            {
                ActiveMissionAnimScript.unlockPoint = 4;
                PlayerPrefs.SetInt("unlockPoint", 4);
            }
            Canvas_btn_ctrl_script.noOfMissionStart = 4;
            Invoke("timeScaleZero", 0.5f);
            // Scheduled 0.1 s after timeScaleZero. If time was frozen, this delay runs in scaled
            // time and only completes after a tap restores the scale, and that tap has already
            // switched weapon. Either way, the weapon selection can be requested twice for this
            // stage.
            Invoke("changeWeaponsWhenAdded", 0.6f);
        }
        else if (afterP5)
        {

            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(RoomA1.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag2)
            {
                flag2 = false;
                Invoke("waitForMove5Room", 0.5f);
            }
            
        }
        else if (afterP6)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(RoomB1.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag2)
            {
                flag2 = false;
                Invoke("waitForMove6Room", 0.5f);
            }
        }
        else if (afterP7)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(RoomC1.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag2)
            {
                flag2 = false;
                Invoke("waitAfterP7", 0.5f);
            }
        }
        else if (afterP8_1)
        {
            // Sub-stages 8_1 to 8_8 each turn toward the next 8_x target and, after their delay,
            // raise the next FPSmoveScript.position8 flag. The next afterP8 flag is not raised in
            // this class.
            isMoveable = false;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position8_2.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag2)
            {
                flag2 = false;
                Invoke("waitAfterP8_1", 1);
            }
        }
        else if (afterP8_2)
        {
            isMoveable = false;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position8_3.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag2)
            {
                flag2 = false;
                Invoke("waitAfterP8_2", 0.5f);
            }
        }
        else if (afterP8_3)
        {
            isMoveable = false;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position8_4.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag2)
            {
                flag2 = false;
                Invoke("waitAfterP8_3", 0.5f);
            }
        }
        else if (afterP8_4)
        {
            isMoveable = false;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position8_5.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag2)
            {
                flag2 = false;
                Invoke("waitAfterP8_4", 0.5f);
            }
        }
        else if (afterP8_5)
        {
            isMoveable = false;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position8_6.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag2)
            {
                flag2 = false;
                Invoke("waitAfterP8_5", 0.5f);
            }
        }
        else if (afterP8_6)
        {
            isMoveable = false;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position8_7.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag2)
            {
                flag2 = false;
                Invoke("waitAfterP8_6", 0.5f);
            }
        }
        else if (afterP8_7)
        {
            isMoveable = false;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position8_8.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag2)
            {
                flag2 = false;
                Invoke("waitAfterP8_7", 0.5f);
            }
        }
        else if (afterP8_8)
        {
            isMoveable = false;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position8_9.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag2)
            {
                flag2 = false;
                Invoke("waitAfterP8_8", 0.5f);
            }
        }
        else if (afterP8_9)
        {
            // This last sub-stage of the 8 chain turns toward the pillar and then hands control
            // back through waitAfterP8_9.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(pillar.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);

            if (flag2)
            {
                flag2 = false;
                Invoke("waitAfterP8_9", 0.5f);
            }
        }
        else if (afterP9_1)
        {
            isMoveable = false;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position9_2.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag2)
            {
                flag2 = false;
                Invoke("waitAfterP9_1", 0.5f);
            }
        }
        else if (afterP9_2)
        {
            isMoveable = false;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position9_3.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag2)
            {
                flag2 = false;
                Invoke("waitAfterP9_2", 0.5f);
            }
        }
        else if (afterP9_3)
        {
            // The 9 chain ends by turning back toward position9_1, the point where it began.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position9_1.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag2)
            {
                flag2 = false;
                Invoke("waitAfterP9_3", 0.5f);
            }
        }
        else if (afterP10_1)
        {
            // This stage waits a full second, not the usual 0.5 s, before raising
            // FPSmoveScript.position10_2.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(position10.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            isMoveable = false;
            if (flag2)
            {
                flag2 = false;
                Invoke("waitAfterP10_1", 1);
            }
        }
        else if (afterP10_2)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(RoomA2.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag2)
            {
                flag2 = false;
                Invoke("waitAfterP10_2", 0.5f);
            }
        }
        else if (afterP11)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(RoomC2.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag2)
            {
                flag2 = false;
                Invoke("waitAfterP11", 0.5f);
            }
        }
        else if (afterP12)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(RoomB2.position - transform.position), Time.deltaTime * rotationSpeed);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            if (flag2)
            {
                flag2 = false;
                Invoke("waitAfterP12", 0.5f);
            }
        }
    }

    /// <summary>
    /// Shows a top banner using the options built in Start, together with an interstitial ad.
    /// </summary>
    void ShowAds()
    {
        HZBannerAd.ShowWithOptions (showOptions);
        HZInterstitialAd.Show ();
    }
    /// <summary>
    /// The popup counts as open only if it is active and the first Animator found in its hierarchy
    /// has "weapon" above 0.1. The waitForMove methods set that parameter to 0.2. If open, time is
    /// frozen and the weapon switch waits for the tap in Update; otherwise the weapon is switched
    /// now.
    /// </summary>
    void timeScaleZero()
    {
        if (canvas_add_weapon.activeSelf && canvas_add_weapon.GetComponentInChildren<Animator>().GetFloat("weapon") > 0.1)
        {
            // This value must match the exact comparison in Update, or a tap would not restore the
            // time scale.
            Time.timeScale = 0.000001f;
        }
        else
        {
            changeWeaponsWhenAdded();
        }
    }
    void timeScaleZeroForCongrats()
    {
        // The same open check as timeScaleZero, but applied to the congratulation popup. Nothing
        // happens if it is closed.
        if (canvas_congratulation.activeSelf && canvas_congratulation.GetComponentInChildren<Animator>().GetFloat("weapon") > 0.1)
        {
            Time.timeScale = 0.000001f;
        }
    }
    /// <summary>
    /// The weapon is chosen by comparing sprite references on the popup image: mp5 selects slot 3,
    /// ak47 slot 4, shotgun slot 5 and sniper slot 6. Any other sprite selects nothing. The
    /// coroutine runs on playerWeapon, so it belongs to that component.
    /// </summary>
    void changeWeaponsWhenAdded()
    {
        if (setAddedWeaponImg.sprite == mp5Sprite)
        {
            playerWeapon.StartCoroutine(playerWeapon.SelectWeapon(3));
        }
        else if (setAddedWeaponImg.sprite == ak47Sprite)
        {
            playerWeapon.StartCoroutine(playerWeapon.SelectWeapon(4));
        }
        else if (setAddedWeaponImg.sprite == sniperSprite)
        {
            playerWeapon.StartCoroutine(playerWeapon.SelectWeapon(6));
        }
        else if (setAddedWeaponImg.sprite == shootgunSprite)
        {
            playerWeapon.StartCoroutine(playerWeapon.SelectWeapon(5));
        }

    }
    /// <summary>
    /// A plain hand-back after the afterP3 turn, with no unlock and no popup. It re-arms flag2 so
    /// later afterP stages can schedule their Invoke.
    /// </summary>
    void waitAfterP3()
    {
        camCtrlStript.enabled = true;
        afterP3 = false;
        flag2 = true;
        isMoveable = true;
        SmoothMouseLook.rotationX = 0;
        SmoothMouseLook.rotationY = 0;
        positionNo++;
        SmoothMouseLook.newValue = true;

    }
    void waitAfterP7()
    {
        camCtrlStript.enabled = true;
        afterP7 = false;
        isMoveable = true;
        flag2 = true;
        SmoothMouseLook.rotationX = 0;
        SmoothMouseLook.rotationY = 0;
        positionNo++;
        SmoothMouseLook.newValue = true;
    }
    /// <summary>
    /// Each sub-stage in the 8 chain raises the next move flag, clears its own afterP flag and
    /// re-arms flag2. Without the re-arm, the next sub-stage would never schedule its Invoke.
    /// </summary>
    void waitAfterP8_1()
    {
        FPSmoveScript.position8_2 = true;
        afterP8_1 = false;
        flag2 = true;
    }
    void waitAfterP8_2()
    {
        FPSmoveScript.position8_3 = true;
        afterP8_2 = false;
        flag2 = true;
    }
    void waitAfterP8_3()
    {
        FPSmoveScript.position8_4 = true;
        afterP8_3 = false;
        flag2 = true;
    }
    void waitAfterP8_4()
    {
        FPSmoveScript.position8_5 = true;
        afterP8_4 = false;
        flag2 = true;
    }
    void waitAfterP8_5()
    {
        FPSmoveScript.position8_6 = true;
        afterP8_5 = false;
        flag2 = true;
    }
    void waitAfterP8_6()
    {
        FPSmoveScript.position8_7 = true;
        afterP8_6 = false;
        flag2 = true;
    }
    void waitAfterP8_7()
    {
        FPSmoveScript.position8_8 = true;
        afterP8_7 = false;
        flag2 = true;
    }
    void waitAfterP8_8()
    {
        FPSmoveScript.position8_9 = true;
        afterP8_8 = false;
        flag2 = true;
    }
    /// <summary>
    /// Ends the 8 chain with a full hand-back, raises unlockPoint to at least 6, and pauses behind
    /// the add-weapon popup if it is open.
    /// </summary>
    void waitAfterP8_9()
    {
        camCtrlStript.enabled = true;
        flag2 = true;
        isMoveable = true;
        SmoothMouseLook.rotationX = 0;
        SmoothMouseLook.rotationY = 0;
        positionNo++;
        SmoothMouseLook.newValue = true;
        afterP8_9 = false;
        if (ActiveMissionAnimScript.unlockPoint < 6)
        {
            ActiveMissionAnimScript.unlockPoint = 6;
            PlayerPrefs.SetInt("unlockPoint", 6);
        }
        Canvas_btn_ctrl_script.noOfMissionStart = 6;
        Invoke("timeScaleZero", 0.5f);
    }
    /// <summary>
    /// Same chaining as the 8 chain: raise the next move flag, clear this sub-stage and re-arm
    /// flag2.
    /// </summary>
    void waitAfterP9_1()
    {
        FPSmoveScript.position9_2 = true;
        afterP9_1 = false;
        flag2 = true;
    }
    void waitAfterP9_2()
    {
        FPSmoveScript.position9_3 = true;
        afterP9_2 = false;
        flag2 = true;
    }
    /// <summary>
    /// Ends the 9 chain, raises unlockPoint to at least 7, and pauses behind the congratulation
    /// popup if it is open.
    /// </summary>
    void waitAfterP9_3()
    {
        camCtrlStript.enabled = true;
        flag2 = true;
        isMoveable = true;
        SmoothMouseLook.rotationX = 0;
        SmoothMouseLook.rotationY = 0;
        positionNo++;
        SmoothMouseLook.newValue = true;
        afterP9_3 = false;
        if (ActiveMissionAnimScript.unlockPoint < 7)
        {
            ActiveMissionAnimScript.unlockPoint = 7;
            PlayerPrefs.SetInt("unlockPoint", 7);
        }
        Canvas_btn_ctrl_script.noOfMissionStart = 7;
        Invoke("timeScaleZeroForCongrats", 0.5f);
    }
    /// <summary>
    /// Starts the second move of stage 10. The hand-back waits for afterP10_2.
    /// </summary>
    void waitAfterP10_1()
    {
        FPSmoveScript.position10_2 = true;
        afterP10_1 = false;
        flag2 = true;
    }
    /// <summary>
    /// Hands back after facing RoomA2, raises unlockPoint to at least 8, and may freeze time behind
    /// the add-weapon popup.
    /// </summary>
    void waitAfterP10_2()
    {
        camCtrlStript.enabled = true;
        afterP10_2 = false;
        isMoveable = true;
        SmoothMouseLook.rotationX = 0;
        SmoothMouseLook.rotationY = 0;
        positionNo++;
        SmoothMouseLook.newValue = true;
        flag2 = true;
        if (ActiveMissionAnimScript.unlockPoint < 8)
        {
            ActiveMissionAnimScript.unlockPoint = 8;
            PlayerPrefs.SetInt("unlockPoint", 8);
        }
        Canvas_btn_ctrl_script.noOfMissionStart = 8;
        Invoke("timeScaleZero", 0.5f);
    }
    /// <summary>
    /// A plain hand-back with no unlock and no popup.
    /// </summary>
    void waitAfterP11()
    {
        camCtrlStript.enabled = true;
        afterP11 = false;
        isMoveable = true;
        SmoothMouseLook.rotationX = 0;
        SmoothMouseLook.rotationY = 0;
        positionNo++;
        SmoothMouseLook.newValue = true;
        flag2 = true;
    }
    void waitAfterP12()
    {
        camCtrlStript.enabled = true;
        afterP12 = false;
        isMoveable = true;
        SmoothMouseLook.rotationX = 0;
        SmoothMouseLook.rotationY = 0;
        positionNo++;
        SmoothMouseLook.newValue = true;
        flag2 = true;
    }
    /// <summary>
    /// Opens the add-weapon popup, taking taps after 0.8 s, and sets its animators to 0.2 so the
    /// later timeScaleZero check sees it as open. It sets the MP5 sprite, which
    /// changeWeaponsWhenAdded maps to slot 3, then starts the move and re-arms flag.
    /// </summary>
    void waitForMove1()
    {
        canvas_add_weapon.SetActive(true);
        Invoke("waitToContinueTrue", 0.8f);
        weaponAddedImg.GetComponent<Animator>().SetFloat("weapon", 0.2f, 0, Time.deltaTime);
        congrateTxt.GetComponent<Animator>().SetFloat("weapon", 0.2f, 0, Time.deltaTime);
        tapToContinueTxt.GetComponent<Animator>().SetFloat("weapon", 0.2f, 0, Time.deltaTime);
        weaponNametext.text = "MP5";
        setAddedWeaponImg.sprite = mp5Sprite;
        FPSmoveScript.position1 = true;
        point1 = false;
        flag = true;

    }

    /// <summary>
    /// Opens the congratulation popup, which accepts taps after 1.5 s, and starts the second move.
    /// </summary>
    void waitForMove2()
    {
        canvas_congratulation.SetActive(true);
        Invoke("waitToContinueTrue", 1.5f);
        congtatesImage.GetComponent<Animator>().SetFloat("weapon", 0.2f, 0, Time.deltaTime);
        congratsTapToContinue.GetComponent<Animator>().SetFloat("weapon", 0.2f, 0, Time.deltaTime);
        FPSmoveScript.position2 = true;
        point2 = false;
        flag = true;

    }
    /// <summary>
    /// Starts the move with no popup.
    /// </summary>
    void waitForMove3()
    {
        FPSmoveScript.position3 = true;
        point3 = false;
        flag = true;

    }
    /// <summary>
    /// Same as waitForMove1, but with the AK47 sprite (slot 4) and a 1.5 s tap delay.
    /// </summary>
    void waitForMove4_1()
    {
        canvas_add_weapon.SetActive(true);
        Invoke("waitToContinueTrue", 1.5f);
        setAddedWeaponImg.sprite = ak47Sprite;
        weaponNametext.text = "AK47";
        weaponAddedImg.GetComponent<Animator>().SetFloat("weapon", 0.2f, 0, Time.deltaTime);
        congrateTxt.GetComponent<Animator>().SetFloat("weapon", 0.2f, 0, Time.deltaTime);
        tapToContinueTxt.GetComponent<Animator>().SetFloat("weapon", 0.2f, 0, Time.deltaTime);
        FPSmoveScript.position4_1 = true;
        point4 = false;
        flag = true;
    }
    /// <summary>
    /// Re-arms both flag and flag2, because this method ends the turn half of stage 4 while a
    /// pointN stage may follow.
    /// </summary>
    void waitForMove4_2()
    {
        FPSmoveScript.position4_2 = true;
        afterP4_1 = false;
        flag2 = true;
        flag = true;
    }
    /// <summary>
    /// Hands back after facing RoomA1, raises unlockPoint to at least 5, and pauses behind the
    /// congratulation popup if it is open.
    /// </summary>
    void waitForMove5Room()
    {
        camCtrlStript.enabled = true;
        afterP5 = false;
        isMoveable = true;
        SmoothMouseLook.rotationX = 0;
        SmoothMouseLook.rotationY = 0;
        positionNo++;
        SmoothMouseLook.newValue = true;
        flag2 = true;
        if (ActiveMissionAnimScript.unlockPoint < 5)
        {
            ActiveMissionAnimScript.unlockPoint = 5;
            PlayerPrefs.SetInt("unlockPoint", 5);
        }
        Canvas_btn_ctrl_script.noOfMissionStart = 5;
        Invoke("timeScaleZeroForCongrats", 0.5f);
	}
    /// <summary>
    /// A plain hand-back after facing RoomB1.
    /// </summary>
    void waitForMove6Room()
    {
        camCtrlStript.enabled = true;
        afterP6 = false;
        isMoveable = true;
        SmoothMouseLook.rotationX = 0;
        SmoothMouseLook.rotationY = 0;
        positionNo++;
        SmoothMouseLook.newValue = true;
        flag2 = true;
    }
    /// <summary>
    /// Same as waitAfterP7, except that it does not set flag2 back to true.
    /// </summary>
    void waitForMove7Room()
    {
        camCtrlStript.enabled = true;
        afterP7 = false;
        isMoveable = true;
        SmoothMouseLook.rotationX = 0;
        SmoothMouseLook.rotationY = 0;
        positionNo++;
        SmoothMouseLook.newValue = true;
    }
    /// <summary>
    /// Opens the congratulation popup before starting the move for stage 5.
    /// </summary>
    void waitForMove5()
    {
        canvas_congratulation.SetActive(true);
        Invoke("waitToContinueTrue", 1.5f);
        congtatesImage.GetComponent<Animator>().SetFloat("weapon", 0.2f, 0, Time.deltaTime);
        congratsTapToContinue.GetComponent<Animator>().SetFloat("weapon", 0.2f, 0, Time.deltaTime);
        FPSmoveScript.position5 = true;
        point5 = false;
        flag = true;
    }
    /// <summary>
    /// Starts the move with no popup.
    /// </summary>
    void waitForMove6()
    {
        FPSmoveScript.position6 = true;
        point6 = false;
        flag = true;
    }
    void waitForMove7()
    {
        FPSmoveScript.position7 = true;
        point7 = false;
        flag = true;
    }
    /// <summary>
    /// Opens the add-weapon popup with the sniper sprite, which changeWeaponsWhenAdded maps to slot
    /// 6, and starts the first move of the 8 chain.
    /// </summary>
    void waitForMove8_1()
    {
        canvas_add_weapon.SetActive(true);
        Invoke("waitToContinueTrue", 1.5f);
        setAddedWeaponImg.sprite = sniperSprite;
        weaponNametext.text = "SNIPER";
        weaponAddedImg.GetComponent<Animator>().SetFloat("weapon", 0.2f, 0, Time.deltaTime);
        congrateTxt.GetComponent<Animator>().SetFloat("weapon", 0.2f, 0, Time.deltaTime);
        tapToContinueTxt.GetComponent<Animator>().SetFloat("weapon", 0.2f, 0, Time.deltaTime);
        FPSmoveScript.position8_1 = true;
        point8 = false;
        flag = true;
    }
    /// <summary>
    /// Opens the congratulation popup and starts the first move of the 9 chain.
    /// </summary>
    void waitForMove9_1()
    {
        canvas_congratulation.SetActive(true);
        Invoke("waitToContinueTrue", 1.5f);
        congtatesImage.GetComponent<Animator>().SetFloat("weapon", 0.2f, 0, Time.deltaTime);
        congratsTapToContinue.GetComponent<Animator>().SetFloat("weapon", 0.2f, 0, Time.deltaTime);
        FPSmoveScript.position9_1 = true;
        point9 = false;
        flag = true;
    }
    /// <summary>
    /// Opens the add-weapon popup with the shotgun sprite, which maps to slot 5, and starts the
    /// first move of stage 10.
    /// </summary>
    void waitForMove10_1()
    {
        canvas_add_weapon.SetActive(true);
        Invoke("waitToContinueTrue", 1.5f);
        setAddedWeaponImg.sprite = shootgunSprite;
        weaponNametext.text = "SHOOTGUN";
        weaponAddedImg.GetComponent<Animator>().SetFloat("weapon", 0.2f, 0, Time.deltaTime);
        congrateTxt.GetComponent<Animator>().SetFloat("weapon", 0.2f, 0, Time.deltaTime);
        tapToContinueTxt.GetComponent<Animator>().SetFloat("weapon", 0.2f, 0, Time.deltaTime);
        FPSmoveScript.position10_1 = true;
        point10 = false;
        flag = true;
    }
    /// <summary>
    /// Starts the move with no popup.
    /// </summary>
    void waitForMove11()
    {
        FPSmoveScript.position11 = true;
        point11 = false;
        flag = true;
    }
    void waitForMove12()
    {
        FPSmoveScript.position12 = true;
        point12 = false;
        flag = true;
    }
    /// <summary>
    /// Invoked 0.4 s after a tap so the close animation can play before the canvas is switched off.
    /// </summary>
    void addWeaponFalse()
    {
        canvas_add_weapon.SetActive(false);
    }
    void CongratulationFalse()
    {
        canvas_congratulation.SetActive(false);
    }

    /// <summary>
    /// Invoked after a popup opens, and only then are taps accepted.
    /// </summary>
    private void waitToContinueTrue()
    {
        waitToContinue = true;
    }
}
