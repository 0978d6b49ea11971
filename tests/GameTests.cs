/*
 * Plays missions through the same commands the example reads. Each test starts a mission, or first
 * saves PlayerPrefs and calls NewRun to begin as a returning player. It then shoots, waits and
 * clicks, and checks the game's static counters, the shown canvases, Time.timeScale, the weapons
 * and the lines reported in Log. Timings are in game seconds passed through Host.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : GameTest
{
    static Transform Player
    {
        // The player is reached through FPSmoveScript's transform, which tests both read and set
        // directly.
        get { return Find<FPSmoveScript>().transform; }
    }

    [Fact]
    public void MissionOneClearsItsStopWalksOnAndTheTapDrawsTheAddedWeapon()
    {
        StartMission(1);
        KillWave();
        // Mission 1's first stop holds nine zombies, and clearing them moves the player on to stop
        // 1 at about x = 12.
        Assert.Equal(9, ZombiCtrlScript.noOfDeath);
        WaitFor(() => FPSrotateScript.positionNo == 1, 6);
        Assert.InRange(Player.position.x, 11.9f, 12.3f);
        Assert.True(Canvas.weaponAddedCanvas.activeSelf);
        Assert.Equal("MP5", Find<FPSrotateScript>().weaponNametext.text);
        // Clearing the stop is expected to save unlockPoint 2 and an M1911 reserve of 36 for
        // mission 2. That is the same reserve the M1911 starts mission 1 with in ExampleTests, so
        // no reload took from it.
        Assert.Equal(2, PlayerPrefs.GetInt("unlockPoint"));
        Assert.Equal(36, PlayerPrefs.GetInt("m1911_2_ammo"));
        Do("wait 1");
        // With the weapon-added canvas up, the game nearly stops at a timeScale of exactly
        // 0.000001, and a Pause click then leaves the pause dialog shut.
        Assert.Equal(0.000001f, Time.timeScale);
        Click("Pause_Btn_Clicked");
        Assert.False(Canvas.pause_game_dialog.activeSelf);
        // The tap closes the canvas, sets timeScale back to 1 and draws the MP5 in place of the
        // M1911.
        Do("tap", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Canvas.weaponAddedCanvas.activeSelf);
        Assert.True(Gun("MP5").gameObject.activeSelf);
        Assert.False(Gun("M1911").gameObject.activeSelf);
    }

    [Fact]
    public void MissionTwoStartsFromItsCheckpointAndEndsWithCongratulations()
    {
        PlayerPrefs.SetInt("unlockPoint", 2);
        PlayerPrefs.SetInt("m1911_2_ammo", 7);
        PlayerPrefs.SetInt("m1911_2_bullet", 12);
        PlayerPrefs.SetInt("mp5_2_ammo", 50);
        PlayerPrefs.SetInt("mp5_2_bullet", 20);
        PlayerPrefs.SetFloat("player_life_2", 60);
        // NewRun keeps these saved keys, so the mission starts from the checkpoint they describe.
        NewRun();
        StartMission(2);
        // Each gun's reserve and clip come from its _2_ammo and _2_bullet keys. The MP5 counts as
        // owned, and player_life_2 gives 60 HP.
        Assert.Equal(new[] { 7, 12 }, new[] { Gun("M1911").ammo, Gun("M1911").bulletsLeft });
        Assert.Equal(new[] { 50, 20 }, new[] { Gun("MP5").ammo, Gun("MP5").bulletsLeft });
        Assert.True(Gun("MP5").haveWeapon);
        Assert.False(Gun("AK47").haveWeapon);
        Assert.Equal(60, GUIScript.tempHitPoint);
        Assert.Equal(1, FPSrotateScript.positionNo);
        // Mission 2 starts at stop 1, near the x = 12 where mission 1's first stop ended.
        Assert.InRange(Player.position.x, 11.9f, 12.1f);
        KillWave();
        WaitFor(() => FPSrotateScript.positionNo == 2, 6);
        Assert.True(Canvas.congratsCanvas.activeSelf);
        // Clearing mission 2's stop shows congratulations and raises unlockPoint to 3.
        Assert.Equal(3, ActiveMissionAnimScript.unlockPoint);
        // A second passes before the tap; after it, timeScale is back to 1 and the canvas is shut.
        Do("wait 1", "tap", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Canvas.congratsCanvas.activeSelf);
    }

    [Fact]
    public void TheLastStopCompletesTheMission()
    {
        PlayerPrefs.SetInt("unlockPoint", 8);
        NewRun();
        StartMission(8);
        // Mission 8 starts at stop 10 and takes two waves, at stops 10 and 11, before the
        // mission-complete dialog; at that point the stop counter is expected at 12.
        Assert.Equal(10, FPSrotateScript.positionNo);
        KillWave();
        WaitFor(() => FPSrotateScript.positionNo == 11, 8);
        Do("wait 0.1");
        KillWave();
        WaitFor(() => Canvas.mission_complete_dialog.activeSelf, 8);
        Assert.Equal(12, FPSrotateScript.positionNo);
        // The pause button is hidden once the mission is complete.
        Assert.False(Canvas.pause_btn.activeSelf);
    }

    [Fact]
    public void ZombiesWalkUpHitHurtAndKillThePlayer()
    {
        StartMission(1);
        var zombie = LivingZombies()[0];
        float distance = Vector3.Distance(zombie.transform.position, Player.position);
        Do("wait 1");
        // A second in, the first living zombie is expected to be closer to the player than at the
        // start.
        Assert.True(Vector3.Distance(zombie.transform.position, Player.position) < distance);
        WaitFor(() => GUIScript.tempHitPoint < 100, 10);
        // The first hit is expected to take exactly 20 HP, so 100 HP lasts five hits.
        Assert.Equal(80, GUIScript.tempHitPoint);
        WaitFor(() => zombie.canvasHurt.activeSelf, 10);
        Do("wait 0.1");
        // Once the hurt canvas is up, the hurt image indexed by the static
        // switch_Hurt_img.noOfPicDisplay is the one shown.
        Assert.True(zombie.canvasHurt.GetComponent<switch_Hurt_img>().hurtImages[switch_Hurt_img.noOfPicDisplay].activeSelf);
        WaitFor(() => Canvas.mission_failed_dialog.activeSelf, 10);
        Assert.False(Canvas.pause_btn.activeSelf);
        Assert.True(Canvas_btn_ctrl_script.isPaused);
        // At death, timeScale drops to 0 itself, unlike the tiny values used by the pause dialog
        // and the weapon-added canvas.
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("[music] paused", Log);
    }

    [Fact]
    public void ZombiesStopHittingAPlayerOutOfReach()
    {
        StartMission(1);
        WaitFor(() => GUIScript.tempHitPoint < 100, 10);
        // Moving the player 100 units along z puts it out of every zombie's reach, and its HP must
        // hold for 3 s.
        Player.position = new Vector3(0, 0, 100);
        float hitPoint = GUIScript.tempHitPoint;
        Do("wait 3");
        Assert.Equal(hitPoint, GUIScript.tempHitPoint);
    }

    [Fact]
    public void ShotZombiesDieForCashAndTheirBodiesGo()
    {
        StartMission(1);
        Do("shoot 60");
        // Shoot strikes the nearest living zombie, so one shot of 60 leaves all nine alive.
        Assert.Equal(9, LivingZombies().Length);
        Do("shoot 60");
        Assert.Equal(15, ZombiCtrlScript.noOfCash);
        // The second 60 kills, earning 15 cash.
        Assert.Equal(1, ZombiCtrlScript.noOfDeath);
        Assert.Contains(Log, l => l.StartsWith("[sound]") && l.Contains("Death"));
        var dead = UnityEngine.Object.FindObjectsOfType<ZombiCtrlScript>().Single(z => z.life <= 0);
        Do("shoot 100 head");
        // A kill with a head shot is expected to earn 25: 15 + 25 = 40.
        Assert.Equal(40, ZombiCtrlScript.noOfCash);
        Assert.Equal(2, ZombiCtrlScript.noOfDeath);
        Do("wait 3");
        Assert.True(dead.selfActiveParent.activeSelf);
        Do("wait 1");
        // The body from the first kill is expected to stay 3 s and be gone by 4 s.
        Assert.False(dead.selfActiveParent.activeSelf);
    }

    [Fact]
    public void PauseAndResume()
    {
        StartMission(1);
        Click("Pause_Btn_Clicked");
        Assert.True(Canvas.pause_game_dialog.activeSelf);
        Assert.False(Canvas.pause_btn.activeSelf);
        // Pausing sets a timeScale of exactly 0.00001 rather than 0. It pauses the music and shows
        // a top banner and an interstitial; Resume undoes each of these.
        Assert.Equal(0.00001f, Time.timeScale);
        Assert.Contains("[music] paused", Log);
        Assert.Contains("[ad] banner shown at the top", Log);
        Assert.Contains("[ad] interstitial shown", Log);
        Log.Clear();
        Click("Resume_Btn_Clicked");
        Assert.False(Canvas.pause_game_dialog.activeSelf);
        Assert.True(Canvas.pause_btn.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("[music] playing HUDMusic", Log);
        Assert.Contains("[ad] banner hidden", Log);
    }

    [Fact]
    public void RestartLoadsTheMissionAgain()
    {
        StartMission(1);
        Do("shoot 100");
        Click("Pause_Btn_Clicked");
        Click("Restart_Btn_Clicked");
        Assert.False(Canvas.pause_game_dialog.activeSelf);
        // Restart hides the pause dialog and shows the loading image.
        Assert.True(Canvas.loadingImg.activeSelf);
        Do("wait 2.5");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, ZombiCtrlScript.noOfDeath);
        // After 2.5 s the mission is expected to be fresh again: no kills and nine living zombies.
        Assert.Equal(9, LivingZombies().Length);
        Assert.True(Canvas.pause_btn.activeSelf);
    }

    [Fact]
    public void RetryAfterDeathGoesBackToTheMissionList()
    {
        StartMission(1);
        // Setting the static HP to 0 directly is enough for the failure dialog within 0.1 s.
        GUIScript.tempHitPoint = 0;
        Do("wait 0.1");
        Assert.True(Canvas.mission_failed_dialog.activeSelf);
        Click("Retry_Btn_Clicked");
        Do("wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
        // Retry goes back to level 1 with the mission list shown and timeScale 1.
        Assert.True(Canvas.mission_canvas.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Click("mission_1_Btn_Clicked");
        Do("wait 5.1");
        Assert.Equal(100, GUIScript.tempHitPoint);
        // No NewRun happens here, so the restored 100 HP and nine zombies come from the game
        // reloading mission 1 itself.
        Assert.Equal(9, LivingZombies().Length);
    }

    [Fact]
    public void MenuMissionAndHomeButtonsLeaveTheGame()
    {
        StartMission(1);
        Click("Menu_Btn_Clicked");
        Do("wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
        // Menu leaves the mission for the main menu. Mission leaves it for the mission list, and
        // home from there returns to the main menu.
        Assert.True(Find<switch_Canvas_script_Menu>().mainCanvas.activeSelf);
        StartMission(1);
        Click("Mission_Btn_Clicked");
        Do("wait 0.1");
        Assert.True(Canvas.mission_canvas.activeSelf);
        Click("mission_1_Btn_Clicked");
        Do("wait 5");
        Click("home_Btn_Clicked");
        Do("wait 0.1");
        Assert.True(Find<switch_Canvas_script_Menu>().mainCanvas.activeSelf);
        // Leaving and entering missions leaves the sound-effects setting at 1.
        Assert.Equal(1, MyAudioSettings.soundEffects);
    }

    [Fact]
    public void FireAndReloadShowTheirPrompts()
    {
        StartMission(1);
        var m1911 = Gun("M1911");
        m1911.bulletsLeft = 0;
        // The 0.1 s wait lets WeaponBehavior.Update see the empty clip. Its reload comes only
        // after the 1.5 s reloadTime, so the clip is still empty at the fire click, and the Reload
        // prompt appears because the reserve is not empty.
        Do("wait 0.1");
        Click("fire_Btn_Clicked");
        Assert.Contains("[spawned] Reload", Log);
        m1911.ammo = 0;
        Log.Clear();
        Click("fire_Btn_Clicked");
        Click("reload_Btn_Clicked");
        // With clip and reserve both empty, fire and reload each spawn NoAmmo, and neither offers
        // Reload.
        Assert.Equal(2, Log.Count(l => l == "[spawned] NoAmmo"));
        Assert.Contains("[sound] NoAmmoSound", Log);
        Assert.DoesNotContain("[spawned] Reload", Log);
    }

    [Fact]
    public void BulletsAndHealthCost200Cash()
    {
        StartMission(1);
        var m1911 = Gun("M1911");
        Click("bullet_Purchase_Btn_Clicked");
        // With no cash, the purchase spawns NoCash and the reserve stays 36.
        Assert.Contains("[spawned] NoCash", Log);
        Assert.Equal(36, m1911.ammo);
        ZombiCtrlScript.noOfCash = 400;
        Click("bullet_Purchase_Btn_Clicked");
        // One purchase adds 10 rounds to the reserve, 36 to 46, and takes 200 cash.
        Assert.Equal(46, m1911.ammo);
        Assert.Contains("[spawned] Purchased", Log);
        Click("health_Purchase_Btn_Clicked");
        // Cash stays 200 after the health click at full HP, so no health is sold then. At 80 HP
        // the next click costs the last 200 and restores 100 HP.
        Assert.Equal(200, ZombiCtrlScript.noOfCash);
        GUIScript.tempHitPoint = 80;
        Do("wait 0.1");
        Click("health_Purchase_Btn_Clicked");
        Assert.Equal(0, ZombiCtrlScript.noOfCash);
        Assert.Equal(100, GUIScript.tempHitPoint);
    }

    [Fact]
    public void SwitchDrawsTheNextOwnedWeapon()
    {
        StartMission(1);
        Gun("MP5").haveWeapon = true;
        Click("Switch_Btn_Clicked");
        // Owning the MP5 lets Switch draw it, and the weapon image's sprite follows.
        Assert.True(Gun("MP5").gameObject.activeSelf);
        Assert.False(Gun("M1911").gameObject.activeSelf);
        Assert.Equal("MP5", Find<weapon_Img_chang>().GetComponent<Image>().sprite.name);
        Click("Switch_Btn_Clicked");
        Assert.True(Gun("M1911").gameObject.activeSelf);
        // A second Switch goes back to the M1911, found at index 2 of weaponOrder.
        Assert.Equal(2, Find<PlayerWeapons>().childNum);
    }
}
