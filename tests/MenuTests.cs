/*
 * Tests the menu level that each run loads. They cover the mission list and back, the settings and
 * help dialogs, the escape key's quit prompt, sharing and store links, the animated menu zombies,
 * and loading into missions. Unlocked missions are read from the saved unlockPoint. Tests that set
 * PlayerPrefs before NewRun start as a returning player, and the rest start from an empty save.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void PlayShowsTheMissionListAndBackTheMainMenu()
    {
        var canvases = Find<switch_Canvas_script_Menu>();
        Click("Play_Btn_Clicked");
        Assert.True(canvases.missionCanvas.activeSelf);
        Assert.False(canvases.mainCanvas.activeSelf);
        Click("Back_Btn_Clicked");
        Assert.True(canvases.mainCanvas.activeSelf);
        Assert.False(canvases.missionCanvas.activeSelf);
    }

    [Fact]
    public void SettingsToggleSoundEffectsAndMusic()
    {
        Click("setting_Btn_Clicked");
        Assert.True(Canvas.setting_dialog.activeSelf);
        // An open settings dialog disables the play button.
        Assert.False(Canvas.playBtn.enabled);
        Click("sound_Btn_Clicked");
        Click("music_Btn_Clicked");
        // The sound toggle turns sound effects off and saves DeathSoundEffect 0. The music toggle
        // saves OFF under SoundOnOff and pauses the music.
        Assert.Equal(0, MyAudioSettings.soundEffects);
        Assert.Equal(0, PlayerPrefs.GetInt("DeathSoundEffect"));
        Assert.Equal("OFF", PlayerPrefs.GetString("SoundOnOff"));
        Assert.Contains("[music] paused", Log);
        Log.Clear();
        Click("music_Btn_Clicked");
        // Toggling music again resumes the menu music.
        Assert.Contains("[music] playing MenuMusic", Log);
        Click("sound_Exit_Btn_Clicked");
        // The dialog is only checked as closed after a second has passed since the exit click.
        Do("wait 1");
        Assert.False(Canvas.setting_dialog.activeSelf);
        Assert.True(Canvas.playBtn.enabled);
    }

    [Fact]
    public void HelpOpensAndCloses()
    {
        Click("help_Btn_Clicked");
        Assert.True(Canvas.help_dialog.activeSelf);
        // The open help dialog disables the scroll view, and closing it enables the view again
        // after a second.
        Assert.False(Canvas.scrollRect.enabled);
        Click("help_Exit_Btn_Clicked");
        Do("wait 1");
        Assert.False(Canvas.help_dialog.activeSelf);
        Assert.True(Canvas.scrollRect.enabled);
    }

    [Fact]
    public void SettingsAndHelpBlockEachOther()
    {
        Click("setting_Btn_Clicked");
        Click("help_Btn_Clicked");
        // With settings open, the help button does nothing.
        Assert.False(Canvas.help_dialog.activeSelf);
        // Clicking settings again closes the dialog, and after a second help can open. Help then
        // blocks settings in the same way.
        Click("setting_Btn_Clicked");
        Do("wait 1");
        Click("help_Btn_Clicked");
        Click("setting_Btn_Clicked");
        Assert.False(Canvas.setting_dialog.activeSelf);
        Assert.True(Canvas.help_dialog.activeSelf);
    }

    [Fact]
    public void BackKeyAsksBeforeQuitting()
    {
        Do("key escape");
        // Escape opens the quit prompt and pauses the music, and Play does nothing while the
        // prompt is up.
        Assert.True(Canvas.quitCanvas.activeSelf);
        Assert.Contains("[music] paused", Log);
        Click("Play_Btn_Clicked");
        Assert.False(Canvas.mission_canvas.activeSelf);
        Click("no_Quit_Btn_Clicked");
        Assert.False(Canvas.quitCanvas.activeSelf);
        // No closes the prompt and enables the play button again.
        Assert.True(Canvas.playBtn.enabled);
        Do("key escape");
        Click("yes_Quit_Btn_Clicked");
        // Yes sets Host.HasQuit, the flag that ends the example's input loop.
        Assert.True(Host.HasQuit);
    }

    [Fact]
    public void ShareOpensTheShareSheet()
    {
        Click("share_Btn_Clicked");
        // Share is expected to pass the game's title and store link to the share sheet.
        Assert.Contains("[share] Zombies Battlefront Alone Rush https://play.google.com/store/apps/details?id=com.galrarex.zombie.battlefront.rush", Log);
    }

    [Fact]
    public void MoreGamesAndPromoIconsOpenTheirPagesInTurn()
    {
        var buttons = new[] { "more_Btn_Clicked", "ModerenArmored", "HeliSniper", "Zoombie", "madSoldier", "FrontLine", "FootBall", "CityStreet", "NewRelease" };
        foreach (var button in buttons)
        {
            Click(button);
        }
        // Each of the nine buttons opens a different store page, so the distinct page count equals
        // the button count.
        Assert.Equal(buttons.Length, Log.Where(l => l.StartsWith("[url] https://play.google.com/store/apps/")).Distinct().Count());
        var icons = Canvas.moreGamesList;
        Do("wait 1.5");
        // The promo icons take turns: after 1.5 s the second icon is shown in place of the first.
        Assert.True(icons[1].activeSelf);
        Assert.False(icons[0].activeSelf);
        Do("wait 5");
        // After 6.5 s only the seventh icon, index 6, is shown among the first seven.
        Assert.Equal(new[] { 6 }, Enumerable.Range(0, 7).Where(i => icons[i].activeSelf));
    }

    [Fact]
    public void LiveMenuZombiesAnimateAndPlayTheirSoundsUnlessMuted()
    {
        PlayerPrefs.SetString("SoundOnOff", "ON");
        // The saved SoundOnOff ON is read by the new run.
        NewRun();
        Do("wait 6");
        Assert.Contains("[sound] CarHit", Log);
        Assert.Contains("[sound] BurningFire", Log);
        var zombies = UnityEngine.Object.FindObjectsOfType<liveMenuScript>().ToDictionary(z => z.name, z => z.GetComponent<Animator>());
        // Over 6 s the Yaku zombie's up parameter reaches about 0.2 to two decimals and the
        // WarZombie's attack parameter does too, while the Prisoner's up stays 0.
        Assert.Equal(0.2f, zombies["Yaku"].GetFloat("up"), 2);
        Assert.Equal(0f, zombies["Prisoner"].GetFloat("up"));
        Assert.Equal(0.2f, zombies["WarZombie"].GetFloat("attack"), 2);
        // Switching SoundOnOff to OFF takes effect without a new run. AudioListener.volume drops
        // to 0, and PlayClipAtPoint then reports no sound because its volume times the listener's
        // volume is 0.
        PlayerPrefs.SetString("SoundOnOff", "OFF");
        Log.Clear();
        Do("wait 6");
        Assert.DoesNotContain(Log, l => l.StartsWith("[sound]"));
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void MissionOneShowsLoadingThenStartsTheGameAtItsStop()
    {
        // Cash saved for mission 1 becomes the mission's starting noOfCash of 45.
        PlayerPrefs.SetFloat("player_cash_1", 45);
        Click("Play_Btn_Clicked");
        Click("mission_1_Btn_Clicked");
        Assert.Contains("[sound] MissionSound", Log);
        Do("wait 3");
        // Three seconds in, the loading image replaces the mission list, its text starts with
        // Loading and the slider stands between 0.1 and 0.9.
        Assert.True(Canvas.loadingImg.activeSelf);
        Assert.False(Canvas.mission_canvas.activeSelf);
        Assert.StartsWith("Loading", Canvas.loadingText.text);
        Assert.InRange(Canvas.slider.value, 0.1f, 0.9f);
        Do("wait 2");
        Assert.Contains("[ad] interstitial shown", Log);
        // By five seconds the interstitial has been shown and level 2 is loaded.
        Assert.Equal(2, Application.loadedLevel);
        Do("wait 0.1");
        Assert.Equal(45, ZombiCtrlScript.noOfCash);
        Assert.Equal(0, ZombiCtrlScript.noOfDeath);
        Assert.Equal(0, FPSrotateScript.positionNo);
        Assert.Equal(Vector3.zero, Find<FPSmoveScript>().transform.position);
        // Just after loading, the player stands at the origin at stop 0 with no kills and nine
        // living zombies.
        Assert.Equal(9, LivingZombies().Length);
    }

    [Fact]
    public void LockedMissionOnlyPlaysTheLockSound()
    {
        Click("Play_Btn_Clicked");
        // After the DeleteAll in the constructor only mission 1 is open, so mission 2 plays the
        // lock sound and the menu stays on the mission list.
        Click("mission_2_Btn_Clicked");
        Assert.Contains("[sound] LockedSound", Log);
        Do("wait 6");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Canvas.mission_canvas.activeSelf);
    }

    [Fact]
    public void SoundEffectsOffSilencesTheMissionSound()
    {
        Click("setting_Btn_Clicked");
        Click("sound_Btn_Clicked");
        Click("sound_Exit_Btn_Clicked");
        Click("Play_Btn_Clicked");
        Click("mission_1_Btn_Clicked");
        // Turning sound effects off in settings also silences the mission sound.
        Assert.DoesNotContain("[sound] MissionSound", Log);
    }

    [Fact]
    public void UnlockedMissionsStayUnlockedInANewRun()
    {
        PlayerPrefs.SetInt("unlockPoint", 3);
        NewRun();
        StartMission(3);
        // A saved unlockPoint of 3 survives NewRun and lets mission 3 start.
        Assert.Equal(3, Canvas_btn_ctrl_script.noOfMissionStart);
        Assert.Equal(21, ZombiCtrlScript.noOfDeath);
        Do("wait 0.1");
        // Mission 3 is expected to begin with 21 kills counted and, 0.1 s in, to stand at stop 2.
        Assert.Equal(2, FPSrotateScript.positionNo);
    }
}
