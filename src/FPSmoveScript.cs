/*
 * Runs a scripted walk through a level as a chain of stages and keeps a best-so-far checkpoint
 * record in PlayerPrefs. Each frame Update handles only the first stage flag that is true, in a
 * fixed order, moving this object forward until the player transform comes within one unit of a
 * target point on one axis. On arrival the stage clears its own flag and raises the matching
 * FPSrotateScript flag. Some stages also unlock a gun and save ammo, bullets, hit points and cash
 * under keys numbered 2 to 8, writing only higher values. Awake reads those keys back for the
 * mission chosen in Canvas_btn_ctrl_script.noOfMissionStart.
 */
using UnityEngine;

public class FPSmoveScript : MonoBehaviour
{
    /// <summary>
    /// Target points for the stages, each read on a single axis, x or z. The stage position4_1
    /// measures against point2 and position10_1 against point9_2, so moving either of those points
    /// shifts two stages at once. The player transform is only read for the arrival test; the
    /// movement itself is applied to this script's own transform.
    /// </summary>
    public Transform point1, point2, point3, point4, point5, point6, point7, point8_1, point8_2, point8_3, point8_4, point8_5, point8_6, point8_7, point8_8, point8_9, point9_1, point9_2, point9_3, point10, point11, point12, player;

    /// <summary>
    /// Forward speed in units per second, scaled by Time.deltaTime so the speed does not depend on
    /// frame rate. At 60 frames per second, deltaTime is about 0.0167, so each frame moves about
    /// 0.083 units.
    /// </summary>
    private float moveSpeed = 5f;
    private bool flag = true;
    /// <summary>
    /// Stage flags, shared by every instance because they are static, and all false at start.
    /// Nothing in this class sets one to true; Update only clears a flag once its stage arrives.
    /// Because Update tests them in an else-if chain, a flag placed earlier in that chain takes
    /// priority. If two flags are true together, the later one waits until the earlier stage
    /// finishes.
    /// </summary>
    public static bool position1 = false, position2= false, position3 = false, position4_1 = false, position4_2 = false, position5= false, position6= false, position7= false, position8_1= false, position8_2= false, position8_3= false, position8_4= false, position8_5= false, position8_6= false, position8_7= false, position8_8= false, position8_9= false, position9_1= false, position9_2= false, position9_3= false, position10_1= false, position10_2= false, position11= false, position12= false;

    /// <summary>
    /// Weapon objects, each expected to carry a WeaponBehavior component. Their ammo, bulletsLeft
    /// and haveWeapon fields are read and written directly by Awake and by the checkpoint stages.
    /// </summary>
    public GameObject m1911Gun, mp5Gun, ak47Gun, sniperGun, shootGun;
    /// <summary>
    /// Holds hitPoints, which is saved at checkpoints and restored in Awake.
    /// </summary>
    public FPSPlayer playerHitP;

    /// <summary>
    /// Restores a saved loadout before play begins. Awake runs before any Update, so the stages
    /// compare against restored values. Missions below 2 restore nothing, because the lowest
    /// checkpoint key number written by Update is 2.
    /// </summary>
    void Awake()
    {
        // The mission number becomes part of each key. For example, mission 3 reads
        // "m1911_3_ammo", "mp5_3_bullet" and "player_life_3".
        int mission = Canvas_btn_ctrl_script.noOfMissionStart;
        if (mission >= 2)
        {
            loadCheckpoint(m1911Gun, "m1911_" + mission);
            loadCheckpoint(mp5Gun, "mp5_" + mission);
            loadCheckpoint(ak47Gun, "ak47_" + mission);
            loadCheckpoint(sniperGun, "sniper_" + mission);
            loadCheckpoint(shootGun, "shootgun_" + mission);
            // Life is restored only when its key exists. Without this check GetFloat would return
            // its default of 0, and the player would start with zero hit points.
            if (PlayerPrefs.HasKey("player_life_" + mission))
            {
                playerHitP.hitPoints = PlayerPrefs.GetFloat("player_life_" + mission);
            }
        }
    }

    /// <summary>
    /// Restores one gun from "&lt;key&gt;_ammo" and "&lt;key&gt;_bullet". The presence of the ammo
    /// key is the only gate, and it also marks the gun as owned. So a gun saved at an earlier
    /// checkpoint of the same key number comes back already unlocked.
    /// </summary>
    void loadCheckpoint(GameObject gun, string key)
    {
        if (PlayerPrefs.HasKey(key + "_ammo"))
        {
            gun.GetComponent<WeaponBehavior>().ammo = PlayerPrefs.GetInt(key + "_ammo");
            // The bullet key is not checked separately. If it were absent, GetInt would give 0,
            // but Update always writes the ammo and bullet keys together.
            gun.GetComponent<WeaponBehavior>().bulletsLeft = PlayerPrefs.GetInt(key + "_bullet");
            gun.GetComponent<WeaponBehavior>().haveWeapon = true;
        }
    }

    /// <summary>
    /// A per-frame stage machine. A stage moves forward while the player is more than one unit
    /// short of its point on the tested axis. On the first frame inside that margin it stops, hands
    /// over to FPSrotateScript and may save a checkpoint. The direction of each comparison, &lt;
    /// with -1 or &gt; with +1, must match the direction of travel. If it doesn't, the stage
    /// finishes at once or never.
    /// </summary>
    void Update()
    {
        if (position1)
        {
            // The stage ends when the player's x reaches point1.x - 1. For example, with point1.x
            // = 20 the object moves while x < 19, so it stops within one unit of the point and
            // does not overshoot it.
            if (player.transform.position.x < point1.transform.position.x - 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                // The rotate flag is raised before the flag is cleared. Both happen in the same
                // frame, so on the next frame this chain falls through to the next true stage.
                FPSrotateScript.afterP1 = true;
                position1 = false;
                // Checkpoint 2. The gun's total (ammo plus bulletsLeft) is compared with the saved
                // total, and the save happens only if the current total is higher. Missing keys
                // read as 0, so the first visit saves any nonzero total. For example, with 30 ammo
                // and 12 bullets, 42 > 0 and both are stored. A later visit with 10 and 35 (45 >
                // 42) overwrites them.
                if (m1911Gun.GetComponent<WeaponBehavior>().ammo + m1911Gun.GetComponent<WeaponBehavior>().bulletsLeft > PlayerPrefs.GetInt("m1911_2_ammo") + PlayerPrefs.GetInt("m1911_2_bullet"))
                {
                    PlayerPrefs.SetInt("m1911_2_ammo", m1911Gun.GetComponent<WeaponBehavior>().ammo);
                    PlayerPrefs.SetInt("m1911_2_bullet", m1911Gun.GetComponent<WeaponBehavior>().bulletsLeft);
                }
                // The mp5 is the gun unlocked at this checkpoint. Unlike the m1911, its values
                // also flow the other way, as the else branch below shows.
                if (mp5Gun.GetComponent<WeaponBehavior>().ammo + mp5Gun.GetComponent<WeaponBehavior>().bulletsLeft > PlayerPrefs.GetInt("mp5_2_ammo") + PlayerPrefs.GetInt("mp5_2_bullet"))
                {
                    PlayerPrefs.SetInt("mp5_2_ammo", mp5Gun.GetComponent<WeaponBehavior>().ammo);
                    PlayerPrefs.SetInt("mp5_2_bullet", mp5Gun.GetComponent<WeaponBehavior>().bulletsLeft);
                }
                else
                {
                    // When the current mp5 total is not higher than the saved one, the gun is set
                    // back to the saved values. For example, a current 20 against a saved 30 + 12
                    // gives the gun 30 ammo and 12 bullets. The effect is that the mp5 never holds
                    // less than its best recorded count at this point.
                    mp5Gun.GetComponent<WeaponBehavior>().ammo = PlayerPrefs.GetInt("mp5_2_ammo");
                    mp5Gun.GetComponent<WeaponBehavior>().bulletsLeft = PlayerPrefs.GetInt("mp5_2_bullet");
                }
                // Hit points and cash are saved only when higher than the stored value. They are
                // never written back to the player here, so a lower current value leaves the
                // record unchanged.
                if (playerHitP.hitPoints > PlayerPrefs.GetFloat("player_life_2"))
                {
                    PlayerPrefs.SetFloat("player_life_2", playerHitP.hitPoints);
                }
                if(ZombiCtrlScript.noOfCash > PlayerPrefs.GetFloat("player_cash_2"))
                {
                    PlayerPrefs.SetFloat("player_cash_2", ZombiCtrlScript.noOfCash);
                }
                // Unlocking happens after the save, so the saved mp5 values reflect the gun's
                // state before it became owned.
                mp5Gun.GetComponent<WeaponBehavior>().haveWeapon = true;
            }
        }
        else if (position2)
        {
            // The same x test as the first stage, against point2. On arrival, checkpoint 3 records
            // the m1911, the mp5, life and cash. No gun is restored here.
            if (player.transform.position.x < point2.transform.position.x - 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                position2 = false;
                FPSrotateScript.afterP2 = true;
                if (m1911Gun.GetComponent<WeaponBehavior>().ammo + m1911Gun.GetComponent<WeaponBehavior>().bulletsLeft > PlayerPrefs.GetInt("m1911_3_ammo") + PlayerPrefs.GetInt("m1911_3_bullet"))
                {
                    PlayerPrefs.SetInt("m1911_3_ammo", m1911Gun.GetComponent<WeaponBehavior>().ammo);
                    PlayerPrefs.SetInt("m1911_3_bullet", m1911Gun.GetComponent<WeaponBehavior>().bulletsLeft);
                }
                if (mp5Gun.GetComponent<WeaponBehavior>().ammo + mp5Gun.GetComponent<WeaponBehavior>().bulletsLeft > PlayerPrefs.GetInt("mp5_3_ammo") + PlayerPrefs.GetInt("mp5_3_bullet"))
                {
                    PlayerPrefs.SetInt("mp5_3_ammo", mp5Gun.GetComponent<WeaponBehavior>().ammo);
                    PlayerPrefs.SetInt("mp5_3_bullet", mp5Gun.GetComponent<WeaponBehavior>().bulletsLeft);
                }              
                if (playerHitP.hitPoints > PlayerPrefs.GetFloat("player_life_3"))
                {
                    PlayerPrefs.SetFloat("player_life_3", playerHitP.hitPoints);
                }
                if (ZombiCtrlScript.noOfCash > PlayerPrefs.GetFloat("player_cash_3"))
                {
                    PlayerPrefs.SetFloat("player_cash_3", ZombiCtrlScript.noOfCash);
                }
            }
        }
        else if (position3)
        {
            // This stage travels toward decreasing z, so it ends once z falls to point3.z + 1 or
            // below. It saves nothing, and it sets isMoveable so FPSrotateScript can act.
            if (player.transform.position.z > point3.transform.position.z + 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                position3 = false;
                FPSrotateScript.afterP3 = true;
                FPSrotateScript.isMoveable = true;
            }
        }
        else if (position4_1)
        {
            // This stage reuses point2, testing its z coordinate, while the position2 stage tests
            // point2's x coordinate.
            if (player.transform.position.z < point2.transform.position.z - 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                position4_1 = false;
                FPSrotateScript.afterP4_1 = true;
                FPSrotateScript.isMoveable = true;
            }
        }
        else if (position4_2)
        {
            // This stage moves toward decreasing x and ends at point4.x + 1. Checkpoint 4 follows,
            // which unlocks the ak47.
            if (player.transform.position.x > point4.transform.position.x + 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                FPSrotateScript.afterP4_2 = true;
                position4_2 = false;
                // Unlike the mp5 stage, the ak47 is marked owned before its values are compared
                // and saved.
                ak47Gun.GetComponent<WeaponBehavior>().haveWeapon = true;
                if (m1911Gun.GetComponent<WeaponBehavior>().ammo + m1911Gun.GetComponent<WeaponBehavior>().bulletsLeft > PlayerPrefs.GetInt("m1911_4_ammo") + PlayerPrefs.GetInt("m1911_4_bullet"))
                {
                    PlayerPrefs.SetInt("m1911_4_ammo", m1911Gun.GetComponent<WeaponBehavior>().ammo);
                    PlayerPrefs.SetInt("m1911_4_bullet", m1911Gun.GetComponent<WeaponBehavior>().bulletsLeft);
                }
                if (mp5Gun.GetComponent<WeaponBehavior>().ammo + mp5Gun.GetComponent<WeaponBehavior>().bulletsLeft > PlayerPrefs.GetInt("mp5_4_ammo") + PlayerPrefs.GetInt("mp5_4_bullet"))
                {
                    PlayerPrefs.SetInt("mp5_4_ammo", mp5Gun.GetComponent<WeaponBehavior>().ammo);
                    PlayerPrefs.SetInt("mp5_4_bullet", mp5Gun.GetComponent<WeaponBehavior>().bulletsLeft);
                }
                // The ak47 is the gun for this checkpoint, so it gets the same save-or-restore
                // treatment that the mp5 gets at checkpoint 2. The m1911 and mp5 are only saved
                // when higher.
                if (ak47Gun.GetComponent<WeaponBehavior>().ammo + ak47Gun.GetComponent<WeaponBehavior>().bulletsLeft > PlayerPrefs.GetInt("ak47_4_ammo") + PlayerPrefs.GetInt("ak47_4_bullet"))
                {
                    PlayerPrefs.SetInt("ak47_4_ammo", ak47Gun.GetComponent<WeaponBehavior>().ammo);
                    PlayerPrefs.SetInt("ak47_4_bullet", ak47Gun.GetComponent<WeaponBehavior>().bulletsLeft);
                }
                else
                {
                    // A lower current ak47 total is replaced by the saved values under the "_4"
                    // keys.
                    ak47Gun.GetComponent<WeaponBehavior>().ammo = PlayerPrefs.GetInt("ak47_4_ammo");
                    ak47Gun.GetComponent<WeaponBehavior>().bulletsLeft = PlayerPrefs.GetInt("ak47_4_bullet");
                }
                if (playerHitP.hitPoints > PlayerPrefs.GetFloat("player_life_4"))
                {
                    PlayerPrefs.SetFloat("player_life_4", playerHitP.hitPoints);
                }
                if (ZombiCtrlScript.noOfCash > PlayerPrefs.GetFloat("player_cash_4"))
                {
                    PlayerPrefs.SetFloat("player_cash_4", ZombiCtrlScript.noOfCash);
                }
            }
        }
        else if (position5)
        {
            // Checkpoint 5 saves the three guns owned by now, plus life and cash, each only when
            // higher. No gun is restored or unlocked at this checkpoint.
            if (player.transform.position.x < point5.transform.position.x - 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                position5 = false;
                FPSrotateScript.afterP5 = true;
                FPSrotateScript.isMoveable = true;
                if (m1911Gun.GetComponent<WeaponBehavior>().ammo + m1911Gun.GetComponent<WeaponBehavior>().bulletsLeft > PlayerPrefs.GetInt("m1911_5_ammo") + PlayerPrefs.GetInt("m1911_5_bullet"))
                {
                    PlayerPrefs.SetInt("m1911_5_ammo", m1911Gun.GetComponent<WeaponBehavior>().ammo);
                    PlayerPrefs.SetInt("m1911_5_bullet", m1911Gun.GetComponent<WeaponBehavior>().bulletsLeft);
                }
                if (mp5Gun.GetComponent<WeaponBehavior>().ammo + mp5Gun.GetComponent<WeaponBehavior>().bulletsLeft > PlayerPrefs.GetInt("mp5_5_ammo") + PlayerPrefs.GetInt("mp5_5_bullet"))
                {
                    PlayerPrefs.SetInt("mp5_5_ammo", mp5Gun.GetComponent<WeaponBehavior>().ammo);
                    PlayerPrefs.SetInt("mp5_5_bullet", mp5Gun.GetComponent<WeaponBehavior>().bulletsLeft);
                }
                if (ak47Gun.GetComponent<WeaponBehavior>().ammo + ak47Gun.GetComponent<WeaponBehavior>().bulletsLeft > PlayerPrefs.GetInt("ak47_5_ammo") + PlayerPrefs.GetInt("ak47_5_bullet"))
                {
                    PlayerPrefs.SetInt("ak47_5_ammo", ak47Gun.GetComponent<WeaponBehavior>().ammo);
                    PlayerPrefs.SetInt("ak47_5_bullet", ak47Gun.GetComponent<WeaponBehavior>().bulletsLeft);
                }              
                if (playerHitP.hitPoints > PlayerPrefs.GetFloat("player_life_5"))
                {
                    PlayerPrefs.SetFloat("player_life_5", playerHitP.hitPoints);
                }
                if (ZombiCtrlScript.noOfCash > PlayerPrefs.GetFloat("player_cash_5"))
                {
                    PlayerPrefs.SetFloat("player_cash_5", ZombiCtrlScript.noOfCash);
                }
            }
        }
        else if (position6)
        {
            // Stages position6 and position7 only move and hand over. Both end when x reaches
            // their point minus one.
            if (player.transform.position.x < point6.transform.position.x - 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                position6 = false;
                FPSrotateScript.afterP6 = true;
                FPSrotateScript.isMoveable = true;
            }
        }
        else if (position7)
        {
            if (player.transform.position.x < point7.transform.position.x - 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                position7 = false;
                FPSrotateScript.afterP7 = true;
                FPSrotateScript.isMoveable = true;
            }
        }
        else if (position8_1)
        {
            // The position8 stages alternate between the x and z axes, and their directions change
            // as the path turns. Each sign must match the heading this object has when the stage
            // starts.
            if (player.transform.position.x > point8_1.transform.position.x + 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                position8_1 = false;
                FPSrotateScript.afterP8_1 = true;
                FPSrotateScript.isMoveable = true;
            }
        }
        else if (position8_2)
        {
            // This stage ends when z reaches point8_2.z - 1.
            if (player.transform.position.z < point8_2.transform.position.z - 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                position8_2 = false;
                FPSrotateScript.afterP8_2 = true;
                FPSrotateScript.isMoveable = true;
            }
        }
        else if (position8_3)
        {
            if (player.transform.position.x < point8_3.transform.position.x - 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                position8_3 = false;
                FPSrotateScript.afterP8_3 = true;
                FPSrotateScript.isMoveable = true;
            }
        }
        else if (position8_4)
        {
            if (player.transform.position.z < point8_4.transform.position.z - 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                position8_4 = false;
                FPSrotateScript.afterP8_4 = true;
                FPSrotateScript.isMoveable = true;
            }
        }
        else if (position8_5)
        {
            // The x coordinate decreases in this stage, so it ends when x drops to point8_5.x + 1
            // or below.
            if (player.transform.position.x > point8_5.transform.position.x + 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                position8_5 = false;
                FPSrotateScript.afterP8_5 = true;
                FPSrotateScript.isMoveable = true;
            }
        }
        else if (position8_6)
        {
            // This stage ends when z drops to point8_6.z + 1 or below.
            if (player.transform.position.z > point8_6.transform.position.z + 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                position8_6 = false;
                FPSrotateScript.afterP8_6 = true;
                FPSrotateScript.isMoveable = true;
            }
        }
        else if (position8_7)
        {
            if (player.transform.position.x < point8_7.transform.position.x - 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                position8_7 = false;
                FPSrotateScript.afterP8_7 = true;
                FPSrotateScript.isMoveable = true;
            }
        }
        else if (position8_8)
        {
            if (player.transform.position.z > point8_8.transform.position.z + 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                position8_8 = false;
                FPSrotateScript.afterP8_8 = true;
                FPSrotateScript.isMoveable = true;
            }
        }
        else if (position8_9)
        {
            // The last position8 stage leads to checkpoint 6, which unlocks the sniper.
            if (player.transform.position.x < point8_9.transform.position.x - 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                FPSrotateScript.afterP8_9 = true;
                FPSrotateScript.isMoveable = true;
                position8_9 = false;
                // The sniper is marked owned before its save or restore below.
                sniperGun.GetComponent<WeaponBehavior>().haveWeapon = true;
                if (m1911Gun.GetComponent<WeaponBehavior>().ammo + m1911Gun.GetComponent<WeaponBehavior>().bulletsLeft > PlayerPrefs.GetInt("m1911_6_ammo") + PlayerPrefs.GetInt("m1911_6_bullet"))
                {
                    PlayerPrefs.SetInt("m1911_6_ammo", m1911Gun.GetComponent<WeaponBehavior>().ammo);
                    PlayerPrefs.SetInt("m1911_6_bullet", m1911Gun.GetComponent<WeaponBehavior>().bulletsLeft);
                }
                if (mp5Gun.GetComponent<WeaponBehavior>().ammo + mp5Gun.GetComponent<WeaponBehavior>().bulletsLeft > PlayerPrefs.GetInt("mp5_6_ammo") + PlayerPrefs.GetInt("mp5_6_bullet"))
                {
                    PlayerPrefs.SetInt("mp5_6_ammo", mp5Gun.GetComponent<WeaponBehavior>().ammo);
                    PlayerPrefs.SetInt("mp5_6_bullet", mp5Gun.GetComponent<WeaponBehavior>().bulletsLeft);
                }
                if (ak47Gun.GetComponent<WeaponBehavior>().ammo + ak47Gun.GetComponent<WeaponBehavior>().bulletsLeft > PlayerPrefs.GetInt("ak47_6_ammo") + PlayerPrefs.GetInt("ak47_6_bullet"))
                {
                    PlayerPrefs.SetInt("ak47_6_ammo", ak47Gun.GetComponent<WeaponBehavior>().ammo);
                    PlayerPrefs.SetInt("ak47_6_bullet", ak47Gun.GetComponent<WeaponBehavior>().bulletsLeft);
                }              
                // The sniper's save or restore uses the "_6" keys, following the same rule as the
                // mp5 at checkpoint 2 and the ak47 at checkpoint 4.
                if (sniperGun.GetComponent<WeaponBehavior>().ammo + sniperGun.GetComponent<WeaponBehavior>().bulletsLeft > PlayerPrefs.GetInt("sniper_6_ammo") + PlayerPrefs.GetInt("sniper_6_bullet"))
                {
                    PlayerPrefs.SetInt("sniper_6_ammo", sniperGun.GetComponent<WeaponBehavior>().ammo);
                    PlayerPrefs.SetInt("sniper_6_bullet", sniperGun.GetComponent<WeaponBehavior>().bulletsLeft);
                }
                else
                {
                    // If the current sniper total is not higher, the gun takes the saved
                    // "sniper_6" ammo and bullets.
                    sniperGun.GetComponent<WeaponBehavior>().ammo = PlayerPrefs.GetInt("sniper_6_ammo");
                    sniperGun.GetComponent<WeaponBehavior>().bulletsLeft = PlayerPrefs.GetInt("sniper_6_bullet");
                }
                if (playerHitP.hitPoints > PlayerPrefs.GetFloat("player_life_6"))
                {
                    PlayerPrefs.SetFloat("player_life_6", playerHitP.hitPoints);
                }
                if (ZombiCtrlScript.noOfCash > PlayerPrefs.GetFloat("player_cash_6"))
                {
                    PlayerPrefs.SetFloat("player_cash_6", ZombiCtrlScript.noOfCash);
                }
            }
        }
        else if (position9_1)
        {
            // The position9 stages move on z, then x, then z, and the third one leads to
            // checkpoint 7.
            if (player.transform.position.z > point9_1.transform.position.z + 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                position9_1 = false;
                FPSrotateScript.afterP9_1 = true;
                FPSrotateScript.isMoveable = true;
            }
        }
        else if (position9_2)
        {
            if (player.transform.position.x > point9_2.transform.position.x + 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                position9_2 = false;
                FPSrotateScript.afterP9_2 = true;
                FPSrotateScript.isMoveable = true;
            }
        }
        else if (position9_3)
        {
            if (player.transform.position.z > point9_3.transform.position.z + 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                position9_3 = false;
                FPSrotateScript.afterP9_3 = true;
                FPSrotateScript.isMoveable = true;
                // Checkpoint 7 saves four guns, plus life and cash, only when their values are
                // higher. No gun is restored here.
                if (m1911Gun.GetComponent<WeaponBehavior>().ammo + m1911Gun.GetComponent<WeaponBehavior>().bulletsLeft > PlayerPrefs.GetInt("m1911_7_ammo") + PlayerPrefs.GetInt("m1911_7_bullet"))
                {
                    PlayerPrefs.SetInt("m1911_7_ammo", m1911Gun.GetComponent<WeaponBehavior>().ammo);
                    PlayerPrefs.SetInt("m1911_7_bullet", m1911Gun.GetComponent<WeaponBehavior>().bulletsLeft);
                }
                if (mp5Gun.GetComponent<WeaponBehavior>().ammo + mp5Gun.GetComponent<WeaponBehavior>().bulletsLeft > PlayerPrefs.GetInt("mp5_7_ammo") + PlayerPrefs.GetInt("mp5_7_bullet"))
                {
                    PlayerPrefs.SetInt("mp5_7_ammo", mp5Gun.GetComponent<WeaponBehavior>().ammo);
                    PlayerPrefs.SetInt("mp5_7_bullet", mp5Gun.GetComponent<WeaponBehavior>().bulletsLeft);
                }
                if (ak47Gun.GetComponent<WeaponBehavior>().ammo + ak47Gun.GetComponent<WeaponBehavior>().bulletsLeft > PlayerPrefs.GetInt("ak47_7_ammo") + PlayerPrefs.GetInt("ak47_7_bullet"))
                {
                    PlayerPrefs.SetInt("ak47_7_ammo", ak47Gun.GetComponent<WeaponBehavior>().ammo);
                    PlayerPrefs.SetInt("ak47_7_bullet", ak47Gun.GetComponent<WeaponBehavior>().bulletsLeft);
                }
                // The sniper is compared here without an else branch, so a lower sniper total is
                // left as it is.
                if (sniperGun.GetComponent<WeaponBehavior>().ammo+sniperGun.GetComponent<WeaponBehavior>().bulletsLeft > PlayerPrefs.GetInt("sniper_7_ammo") + PlayerPrefs.GetInt("sniper_7_bullet"))
                {
                    PlayerPrefs.SetInt("sniper_7_ammo", sniperGun.GetComponent<WeaponBehavior>().ammo);
                    PlayerPrefs.SetInt("sniper_7_bullet", sniperGun.GetComponent<WeaponBehavior>().bulletsLeft);
                }
                if (playerHitP.hitPoints > PlayerPrefs.GetFloat("player_life_7"))
                {
                    PlayerPrefs.SetFloat("player_life_7", playerHitP.hitPoints);
                }
                if (ZombiCtrlScript.noOfCash > PlayerPrefs.GetFloat("player_cash_7"))
                {
                    PlayerPrefs.SetFloat("player_cash_7", ZombiCtrlScript.noOfCash);
                }
            }
        }
        else if (position10_1)
        {
            // This stage reuses point9_2, testing its z coordinate, and ends at point9_2.z - 1.
            if (player.transform.position.z < point9_2.transform.position.z - 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                position10_1 = false;
                FPSrotateScript.afterP10_1 = true;
                FPSrotateScript.isMoveable = true;
            }
        }
        else if (position10_2)
        {
            // The final checkpoint stage ends at point10.x - 1 and writes checkpoint 8.
            if (player.transform.position.x < point10.transform.position.x - 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                position10_2 = false;
                FPSrotateScript.afterP10_2 = true;
                FPSrotateScript.isMoveable = true;
                // The shotgun is unlocked before the comparisons. It is the only gun that can be
                // restored at checkpoint 8.
                shootGun.GetComponent<WeaponBehavior>().haveWeapon = true;
                if (m1911Gun.GetComponent<WeaponBehavior>().ammo + m1911Gun.GetComponent<WeaponBehavior>().bulletsLeft > PlayerPrefs.GetInt("m1911_8_ammo") + PlayerPrefs.GetInt("m1911_8_bullet"))
                {
                    PlayerPrefs.SetInt("m1911_8_ammo", m1911Gun.GetComponent<WeaponBehavior>().ammo);
                    PlayerPrefs.SetInt("m1911_8_bullet", m1911Gun.GetComponent<WeaponBehavior>().bulletsLeft);
                }
                if (mp5Gun.GetComponent<WeaponBehavior>().ammo + mp5Gun.GetComponent<WeaponBehavior>().bulletsLeft > PlayerPrefs.GetInt("mp5_8_ammo") + PlayerPrefs.GetInt("mp5_8_bullet"))
                {
                    PlayerPrefs.SetInt("mp5_8_ammo", mp5Gun.GetComponent<WeaponBehavior>().ammo);
                    PlayerPrefs.SetInt("mp5_8_bullet", mp5Gun.GetComponent<WeaponBehavior>().bulletsLeft);
                }
                if (ak47Gun.GetComponent<WeaponBehavior>().ammo + ak47Gun.GetComponent<WeaponBehavior>().bulletsLeft > PlayerPrefs.GetInt("ak47_8_ammo") + PlayerPrefs.GetInt("ak47_8_bullet"))
                {
                    PlayerPrefs.SetInt("ak47_8_ammo", ak47Gun.GetComponent<WeaponBehavior>().ammo);
                    PlayerPrefs.SetInt("ak47_8_bullet", ak47Gun.GetComponent<WeaponBehavior>().bulletsLeft);
                }
                if (sniperGun.GetComponent<WeaponBehavior>().ammo + sniperGun.GetComponent<WeaponBehavior>().bulletsLeft > PlayerPrefs.GetInt("sniper_8_ammo") + PlayerPrefs.GetInt("sniper_8_bullet"))
                {
                    PlayerPrefs.SetInt("sniper_8_ammo", sniperGun.GetComponent<WeaponBehavior>().ammo);
                    PlayerPrefs.SetInt("sniper_8_bullet", sniperGun.GetComponent<WeaponBehavior>().bulletsLeft);
                }              
                // The shotgun values are stored under "shootgun_8_ammo" and "shootgun_8_bullet".
                // Awake builds the matching key from "shootgun_" plus the mission number.
                if (shootGun.GetComponent<WeaponBehavior>().ammo + shootGun.GetComponent<WeaponBehavior>().bulletsLeft > PlayerPrefs.GetInt("shootgun_8_ammo") + PlayerPrefs.GetInt("shootgun_8_bullet"))
                {
                    PlayerPrefs.SetInt("shootgun_8_ammo", shootGun.GetComponent<WeaponBehavior>().ammo);
                    PlayerPrefs.SetInt("shootgun_8_bullet", shootGun.GetComponent<WeaponBehavior>().bulletsLeft);
                }
                else
                {
                    // If the current shotgun total is not higher, the gun is given the saved
                    // checkpoint 8 values.
                    shootGun.GetComponent<WeaponBehavior>().ammo = PlayerPrefs.GetInt("shootgun_8_ammo");
                    shootGun.GetComponent<WeaponBehavior>().bulletsLeft = PlayerPrefs.GetInt("shootgun_8_bullet");
                }
                if (playerHitP.hitPoints > PlayerPrefs.GetFloat("player_life_8"))
                {
                    PlayerPrefs.SetFloat("player_life_8", playerHitP.hitPoints);
                }
                if (ZombiCtrlScript.noOfCash > PlayerPrefs.GetFloat("player_cash_8"))
                {
                    PlayerPrefs.SetFloat("player_cash_8", ZombiCtrlScript.noOfCash);
                }
            }
        }
        else if (position11)
        {
            // Stages position11 and position12 only move and hand over to FPSrotateScript. Neither
            // one saves a checkpoint.
            if (player.transform.position.x < point11.transform.position.x - 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                position11 = false;
                FPSrotateScript.afterP11 = true;
                FPSrotateScript.isMoveable = true;
            }
        }
        else if (position12)
        {
            // This stage moves toward decreasing x and ends once x drops to point12.x + 1 or
            // below.
            if (player.transform.position.x > point12.transform.position.x + 1)
            {
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
                position12 = false;
                FPSrotateScript.afterP12 = true;
                // After this, if no flag is true, Update does nothing in later frames.
                FPSrotateScript.isMoveable = true;
            }
        }
    }
}
