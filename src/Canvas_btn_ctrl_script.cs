/*
 * Runs the game's UI buttons in two scenes: scene 1, which holds the play, setting, help, share
 * and quit controls, and scene 2, the one loaded when a mission starts. Screens coordinate mostly
 * through public static flags (isPlayBtnClicked, isBackBtnClicked, isHelpBtnClicked and the rest).
 * Those flags outlive scene loads and are checked both by this class's own guards and by other
 * scripts. A mission button checks the unlock level and those flags, writes the mission's starting
 * values into other scripts' statics, then starts an async load of scene 2. Update shows that
 * load's progress on a slider and an animated label. Heyzap banners and interstitials are shown on
 * pause and after a mission load started from scene 1, and the banner is hidden on resume, restart
 * and return to the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using Heyzap;

public class Canvas_btn_ctrl_script : MonoBehaviour
{

	public GameObject pause_btn;
	public GameObject mission_complete_dialog;
	public GameObject mission_failed_dialog;
	public GameObject pause_game_dialog;
	public GameObject setting_dialog;
	public GameObject help_dialog;
	public GameObject mission_canvas;
	public GameObject loadingImg;
	public GameObject quitCanvas;
	public Slider slider;

	/// <summary>
	/// Set by Pause_Btn_Clicked and cleared by resume, retry and Start; being static, other scripts
	/// can read it without a reference to this component.
	/// </summary>
	public static bool isPaused = false;
	public GameObject camera;
	public Transform startingPoint;
	public static bool isPlayBtnClicked = false;
	public static bool isPauseBtnClicked = false;
	public static bool isBackBtnClicked = false;
	public static bool isSettingBtnClicked = false;
	public static bool isHelpBtnClicked = false;
	public static bool isSoundExitBtnClicked = false;
	public static bool isHelpExitBtnClicked = false;
	public static bool isSoundBtnClicked = false;
	public static bool isMusicBtnClicked = false;
	public static bool isQuitCanvasShow = false;

	/// <summary>
	/// Stays null until a mission load begins; once set, Update refreshes the loading label and
	/// slider from it every frame.
	/// </summary>
	AsyncOperation ao;
	public static bool isMission_1_BtnClicked = false;
	public static bool isMission_2_BtnClicked = false;
	public static bool isMission_3_BtnClicked = false;
	public static bool isMission_4_BtnClicked = false;
	public static bool isMission_5_BtnClicked = false;
	public static bool isMission_6_BtnClicked = false;
	public static bool isMission_7_BtnClicked = false;
	public static bool isMission_8_BtnClicked = false;
	public static bool isMission_9_BtnClicked = false;
	public static bool isMission_10_BtnClicked = false;

	public AudioClip missionSound;
	public AudioClip unlockMissionSound;

	public GameObject LoadingCanvas;
	public Text loadingText;
	/// <summary>
	/// i indexes txt, and loadingTime counts frames between label changes.
	/// </summary>
	int i = 0;
	int loadingTime = 0;
	public FPSPlayer fpsPlayerScript;
	public GameObject noAmmo;
	public GameObject reload;
	public GameObject noCash;
	public GameObject purchseText;
	public PlayerWeapons playerWeapon;
	public GameObject weaponAddedCanvas;
	public GameObject congratsCanvas;
	/// <summary>
	/// Per-instance lock, set when a mission launch begins, so a second mission tap or
	/// Back_Btn_Clicked does nothing; Restart_Btn_Clicked and Play_Btn_Clicked clear it.
	/// </summary>
	bool missionStart = false;

	/// <summary>
	/// Frames of the loading label, cycled in order by Update.
	/// </summary>
	private string[] txt = {"Loading.", "Loading..", "Loading...", "Loading...."};
	public FPSPlayer fpsPlayer;

	/// <summary>
	/// Number (1–10) of the last mission launched; static so it survives the scene load, and
	/// Restart_Btn_Clicked and Retry_Btn_Clicked read it.
	/// </summary>
	public static int noOfMissionStart = 1;

	public Button settingBtn;
	public Button helpBtn;
	public Button playBtn;
	public Button shareBtn;
	public Button moreBtn;
	public ScrollRect scrollRect;
	public ScrollRect missionScrollRect;
	public AudioClip noAmmoSound;
	private bool temp = true;

	public static bool isPurchase;
	public static bool isNoEnoughCash;

	/// <summary>
	/// Seconds accumulated by Update; it drives the moreGamesList rotation and goes back to 0 after
	/// 8.
	/// </summary>
	float myTimer;
	public GameObject[] moreGamesList;

	/// <summary>
	/// Built in Start and passed to the banner when the game is paused.
	/// </summary>
	private HZBannerShowOptions showOptions;


	/// <summary>
	/// Static flags keep their values across scene loads, so each scene start clears the pause,
	/// dialog, sound, music and per-mission flags; isPlayBtnClicked, isBackBtnClicked and
	/// isQuitCanvasShow are not reset here and carry over from before the load.
	/// </summary>
	void Start ()
	{
		isPaused = false;
		isPauseBtnClicked = false;
		isSettingBtnClicked = false;
		isHelpBtnClicked = false;
		isSoundExitBtnClicked = false;
		isSoundExitBtnClicked = false;
		isSoundBtnClicked = false;
		isMusicBtnClicked = false;

		isMission_1_BtnClicked = false;
		isMission_2_BtnClicked = false;
		isMission_3_BtnClicked = false;
		isMission_4_BtnClicked = false;
		isMission_5_BtnClicked = false;
		isMission_6_BtnClicked = false;
		isMission_7_BtnClicked = false;
		isMission_8_BtnClicked = false;
		isMission_9_BtnClicked = false;
		isMission_10_BtnClicked = false;

		// Only overwrites the sound-effect setting when a saved value exists; otherwise
		// MyAudioSettings keeps what it had.
		if (PlayerPrefs.HasKey("DeathSoundEffect")) {
			MyAudioSettings.soundEffects = PlayerPrefs.GetInt ("DeathSoundEffect");
		} 

		// On entering scene 2 any banner left from earlier is hidden.
		if (Application.loadedLevel == 2) {
			HZBannerAd.Hide ();
		} 

		showOptions = new HZBannerShowOptions ();
		showOptions.Position = "top";

	}

	
	void Update ()
	{
		// Uses scaled time, so the rotation below crawls while the game is paused.
		myTimer = myTimer + Time.deltaTime;

	
		// The label advances once every 11 frames. loadingTime goes 1, 2 … 10 over ten frames, and
		// on the eleventh i steps and the count restarts. i runs 0→3 and then wraps to 0, so the
		// label cycles through all four txt entries.
		if (ao != null) {
			loadingText.text = txt[i];
			if (loadingTime < 10) {
				loadingTime++;
			} else {
				if (i != 3) {
					i++;
				} else {
					i = 0;
				}
				loadingTime = 0;
			}
			slider.value = ao.progress;
		}

		// Escape in scene 1 opens the quit dialog once; isQuitCanvasShow stops repeats, and
		// setting isHelpBtnClicked makes the Play and setting guards refuse input while it is
		// open.
		if (Application.loadedLevel == 1 && Input.GetKeyDown (KeyCode.Escape) && !isQuitCanvasShow) {
			quitCanvas.SetActive (true);
			isHelpBtnClicked = true;
			isQuitCanvasShow = true;

			settingBtn.enabled = false;
			helpBtn.enabled = false;
			playBtn.enabled = false;
			moreBtn.enabled = false;
			shareBtn.enabled = false;
			PlaySound.PauseBgMusic ();
		}

		// Each one-second window shows the next entry and hides the previous one. For example, at
		// myTimer 2.4 entry 2 is shown and entry 1 hidden. Between 7 and 8 seconds nothing
		// changes, so entry 6 stays up. Past 8 it is hidden and the timer restarts. The array
		// therefore needs at least seven entries.
		if (myTimer < 1) {
			moreGamesList [0].active = true;
		} else if (myTimer > 1 && myTimer < 2) {
			moreGamesList [1].active = true;
			moreGamesList [0].active = false;
		} else if (myTimer > 2 && myTimer < 3) {
			moreGamesList [2].active = true;
			moreGamesList [1].active = false;
		} else if (myTimer > 3 && myTimer < 4) {
			moreGamesList [3].active = true;
			moreGamesList [2].active = false;
		} else if (myTimer > 4 && myTimer < 5) {
			moreGamesList [4].active = true;
			moreGamesList [3].active = false;
		} else if (myTimer > 5 && myTimer < 6) {
			moreGamesList [5].active = true;
			moreGamesList [4].active = false;
		} else if (myTimer > 6 && myTimer < 7) {
			moreGamesList [6].active = true;
			moreGamesList [5].active = false;
		} else if (myTimer > 8) {
			moreGamesList [6].active = false;
			myTimer = 0;
		}


	}

	/// <summary>
	/// This and the handlers below each open a fixed store page through Application.OpenURL; this
	/// one also prints a log line.
	/// </summary>
	public void ModerenArmored()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dorvenor.armored.shooting.race");
		print("modern");
	}

	public void HeliSniper()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dorvenor.android.helisniper.finalwar");
	}

	public void Zoombie()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.galrarex.zombie.battlefront.rush");
	}
	public void madSoldier()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dorvenor.android.modern.gunner");
	}

	public void FrontLine()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dorvenor.frontline.warfare.combat");
	}

	public void FootBall()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.galrarex.football.soccer.cup");
	}

	public void CityStreet()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dorvenor.street.skater.girl");
	}

	public void NewRelease()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dorvenor.modern.armored.bike.attack");
	}

	/// <summary>
	/// Ignored while the weapon-added or congrats canvas is showing. The near-zero time scale
	/// almost freezes scaled time, including Invoke delays, while Update keeps running.
	/// </summary>
	public void Pause_Btn_Clicked()
	{
		if(!weaponAddedCanvas.activeSelf && !congratsCanvas.activeSelf){
		pause_btn.SetActive (false);
		pause_game_dialog.SetActive (true);
		Time.timeScale = 0.00001f;
		isPaused = true;
		isPauseBtnClicked = true;
		PlaySound.PauseBgMusic ();
		HZBannerAd.ShowWithOptions (showOptions);
		HZInterstitialAd.Show ();
		}
	}

	/// <summary>
	/// Reverses Pause_Btn_Clicked: restores normal time, hides the pause dialog and banner, and
	/// lets PlaySound decide whether music resumes.
	/// </summary>
	public void Resume_Btn_Clicked()
	{
		pause_btn.SetActive (true); 		
		pause_game_dialog.SetActive (false);
		isPaused = false;
		Time.timeScale = 1;
		isPauseBtnClicked = false;
		PlaySound.BgMusicCheck ();
		HZBannerAd.Hide ();
	}

	/// <summary>
	/// Every mission handler refuses to start while isBackBtnClicked or missionStart is set, so
	/// both are cleared before re-running the handler for noOfMissionStart. Outside scene 1 that
	/// handler hides the mission canvas and loads scene 2 at once. A value outside 1–10 matches no
	/// branch.
	/// </summary>
	public void  Restart_Btn_Clicked()
	{
		pause_game_dialog.SetActive (false);
		mission_complete_dialog.SetActive (false);
		pause_btn.SetActive (false);
		switch_Canvas_script_Menu.returnFromGame = true;
		isBackBtnClicked = false;
		missionStart = false;
		StartCoroutine ("hideMyAds");
		if (noOfMissionStart == 1) {
			mission_1_Btn_Clicked ();
		} else if (noOfMissionStart == 2) {
			mission_2_Btn_Clicked ();
		} else if (noOfMissionStart == 3) {
			mission_3_Btn_Clicked ();
		} else if (noOfMissionStart == 4) {
			mission_4_Btn_Clicked ();
		} else if (noOfMissionStart == 5) {
			mission_5_Btn_Clicked ();
		} else if (noOfMissionStart == 6) {
			mission_6_Btn_Clicked ();
		} else if (noOfMissionStart == 7) {
			mission_7_Btn_Clicked ();
		} else if (noOfMissionStart == 8) {
			mission_8_Btn_Clicked ();
		} else if (noOfMissionStart == 9) {
			mission_9_Btn_Clicked ();
		} else if (noOfMissionStart == 10) {
			mission_10_Btn_Clicked();
		}
		HZBannerAd.Hide ();
	}

	void hideMyAds(){
	}

	/// <summary>
	/// Time scale is global and persists across scene loads, so it is restored before loading scene
	/// 1; the calls after LoadLevel still run because the method finishes before the scene changes.
	/// </summary>
	public void  Menu_Btn_Clicked()
	{
		
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("MissionMenu", 2);
		isPlayBtnClicked = false;
		isBackBtnClicked = true;
		ZooZooo_StampSoundScript.isDoneZooZooo = false;

		switch_Canvas_script_Menu.returnFromGame = true;
		Application.LoadLevel (1);
		// Only has an effect when this instance's missionStart is false.
		Back_Btn_Clicked ();
		HZBannerAd.Hide ();
	}

	/// <summary>
	/// Marks the return as a play visit (MissionMenu 1, where Menu_Btn_Clicked stores 2) and loads
	/// scene 1; Play_Btn_Clicked only acts if the help and setting flags are clear.
	/// </summary>
	public void Mission_Btn_Clicked(){
		
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("MissionMenu", 1);
		isBackBtnClicked = false;
		isPlayBtnClicked = true;
		ZooZooo_StampSoundScript.isDoneZooZooo = true;
		GamesReturnSwitchCanvas.flag = false;
		switch_Canvas_script_Menu.returnFromGame = true;
		Application.LoadLevel (1);
		Play_Btn_Clicked ();
	}

	/// <summary>
	/// Zeroes the kill and cash counters, clears the position flags, points NextPointScript.index
	/// at the current mission number, loads scene 1 and resets the camera's look direction and
	/// mouse-look angles.
	/// </summary>
	public void Retry_Btn_Clicked()
	{
		mission_failed_dialog.SetActive (false);
		pause_btn.SetActive (true);
		Time.timeScale = 1;
		ZombiCtrlScript.noOfDeath = 0;
		ZombiCtrlScript.noOfCash = 0;
		
		setPositionZombie ();

		NextPointScript.index = noOfMissionStart;
		Application.LoadLevel (1);
		isPlayBtnClicked = true;
		isPaused = false;
		camera.transform.LookAt (startingPoint);
		SmoothMouseLook.rotationX = 0;
		SmoothMouseLook.rotationY = 0;
		PlaySound.BgMusicCheck ();
	}
	/// <summary>
	/// Sets all 24 FPSmoveScript position flags to false.
	/// </summary>
	void setPositionZombie()
	{
		FPSmoveScript.position1 = false;
		FPSmoveScript.position2 = false;
		FPSmoveScript.position3 = false;
		FPSmoveScript.position4_1 = false;
		FPSmoveScript.position4_2 = false;
		FPSmoveScript.position5 = false;
		FPSmoveScript.position6 = false;
		FPSmoveScript.position7 = false;
		FPSmoveScript.position8_1 = false;
		FPSmoveScript.position8_2 = false;
		FPSmoveScript.position8_3 = false;
		FPSmoveScript.position8_4 = false;
		FPSmoveScript.position8_5 = false;
		FPSmoveScript.position8_6 = false;
		FPSmoveScript.position8_7 = false;
		FPSmoveScript.position8_8 = false;
		FPSmoveScript.position8_9 = false;
		FPSmoveScript.position9_1 = false;
		FPSmoveScript.position9_2 = false;
		FPSmoveScript.position9_3 = false;
		FPSmoveScript.position10_1 = false;
		FPSmoveScript.position10_2 = false;
		FPSmoveScript.position11 = false;
		FPSmoveScript.position12 = false;
	}
	
	/// <summary>
	/// Only raises a static flag; weapon_Img_chang reacts to it.
	/// </summary>
	public void Switch_Btn_Clicked()
	{
		weapon_Img_chang.weapon_Change = true;
	}

	/// <summary>
	/// Ignored while the help or setting dialog is open.
	/// </summary>
	public void Play_Btn_Clicked()
	{
		if (!isHelpBtnClicked && !isSettingBtnClicked) {
			PlayerPrefs.SetInt ("MenuAnim", 2);
			isPlayBtnClicked = true;
			isBackBtnClicked = false;
			isSoundExitBtnClicked = false;
			isSoundExitBtnClicked = false;
			missionStart = false;
		}
	}

	/// <summary>
	/// A second tap while the dialog is open closes it. settingBtn stays enabled (unlike helpBtn in
	/// help_Btn_Clicked) so that tap can land, while the other buttons and the scroll view are
	/// disabled.
	/// </summary>
	public void setting_Btn_Clicked()
	{
		if (!isHelpBtnClicked && !isPlayBtnClicked) {
			if (isSettingBtnClicked) {
				sound_Exit_Btn_Clicked ();
			} else {
				isSettingBtnClicked = true;
				isSoundExitBtnClicked = false;
				setting_dialog.SetActive (true);

				settingBtn.enabled = true;
				shareBtn.enabled = false;
				playBtn.enabled = false;
				helpBtn.enabled = false;
				moreBtn.enabled = false;
				scrollRect.enabled = false;
			}
		}
	}

	/// <summary>
	/// Buttons and flags are restored immediately, but the dialog is only hidden 0.5 s of scaled
	/// time later by waitForSoundDialog.
	/// </summary>
	public void sound_Exit_Btn_Clicked()
	{		
		isSoundExitBtnClicked = true;
		isSettingBtnClicked = false;
		settingBtn.enabled = true;
		shareBtn.enabled = true;
		playBtn.enabled = true;
		helpBtn.enabled = true;
		moreBtn.enabled = true;
		scrollRect.enabled = true;
		Invoke ("waitForSoundDialog", 0.5f);
	}

	/// <summary>
	/// Does nothing once a mission launch has begun on this instance.
	/// </summary>
	public void Back_Btn_Clicked()
	{	
		if (!missionStart) {
		PlayerPrefs.SetInt ("MenuAnim", 1);
		isBackBtnClicked = true;
		isPlayBtnClicked = false;
		isSoundExitBtnClicked = false;
		}
	}

	/// <summary>
	/// Like Menu_Btn_Clicked, but it also reloads the sound-effect setting, with 1 as the default
	/// when nothing is saved, and does not write MissionMenu.
	/// </summary>
	public void home_Btn_Clicked(){
		PlayerPrefs.SetInt ("MenuAnim", 1);
		isBackBtnClicked = true;
		isPlayBtnClicked = false;
		isSoundExitBtnClicked = false;
		Time.timeScale = 1;
		switch_Canvas_script_Menu.returnFromGame = true;
		MyAudioSettings.soundEffects = PlayerPrefs.GetInt ("DeathSoundEffect", 1);
		Application.LoadLevel (1);
	}
	/// <summary>
	/// Reverses the Escape handling in Update: hides the quit dialog, clears both flags, re-enables
	/// the buttons and rechecks the music.
	/// </summary>
	public void no_Quit_Btn_Clicked()
	{
		quitCanvas.SetActive(false);
		isHelpBtnClicked = false;
		isQuitCanvasShow = false;
		
		settingBtn.enabled = true;
		helpBtn.enabled = true;
		playBtn.enabled = true;
		moreBtn.enabled = true;
		shareBtn.enabled = true;
		PlaySound.BgMusicCheck ();
	}
	
	public void yes_Quit_Btn_Clicked()
	{
		Application.Quit();
	}

	/// <summary>
	/// Ignored while settings are open or play is chosen. Opening the dialog disables every menu
	/// button, including helpBtn.
	/// </summary>
	public void help_Btn_Clicked()
	{
		if (!isSettingBtnClicked && !isPlayBtnClicked) {
			if (isHelpBtnClicked) {
				help_Exit_Btn_Clicked ();
			} else {
				isHelpBtnClicked = true;
				isHelpExitBtnClicked = false;
				help_dialog.SetActive (true);

				settingBtn.enabled = false;
				shareBtn.enabled = false;
				playBtn.enabled = false;
				helpBtn.enabled = false;
				moreBtn.enabled = false;
				scrollRect.enabled = false;
			}
		}
	}

	/// <summary>
	/// Clears the help flags and re-enables the buttons at once; the dialog is hidden 0.5 s later
	/// by waitForHelpDialog.
	/// </summary>
	public void help_Exit_Btn_Clicked()
	{
		isHelpExitBtnClicked = true;
		isHelpBtnClicked = false;
		
		settingBtn.enabled = true;
		shareBtn.enabled = true;
		playBtn.enabled = true;
		helpBtn.enabled = true;
		moreBtn.enabled = true;
		scrollRect.enabled = true;
		Invoke ("waitForHelpDialog", 0.5f);

	}

	/// <summary>
	/// A weapon is out only when its reserve ammo plus the rounds still loaded sum to 0. Then a
	/// no-ammo effect is spawned at this object and destroyed after 0.4 s, and the sound plays only
	/// when soundEffects is 1.
	/// </summary>
	public void reload_Btn_Clicked()
	{
		if (playerWeapon.weaponOrder [playerWeapon.childNum].GetComponent<WeaponBehavior> ().ammo + playerWeapon.weaponOrder [playerWeapon.childNum].GetComponent<WeaponBehavior> ().bulletsLeft == 0) {
			GameObject makeNoAmmoEffectOb = Instantiate (noAmmo, transform.position, transform.rotation) as GameObject;
			Destroy (makeNoAmmoEffectOb, 0.4f);

			if (MyAudioSettings.soundEffects == 1) {
				audio.PlayOneShot (noAmmoSound, 1.0f);
			}
		}

	}

	/// <summary>
	/// Passes a title and the store link to SocialNetworks.ShareURL.
	/// </summary>
	public void share_Btn_Clicked()
	{
		SocialNetworks.ShareURL ("Zombies Battlefront Alone Rush", "https://play.google.com/store/apps/details?id=com.galrarex.zombie.battlefront.rush");
	}

	public void more_Btn_Clicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=GALNEVIK+Technology");
	}

	/// <summary>
	/// With nothing left at all, the no-ammo effect appears; otherwise, if WeaponBehavior.noAmmo is
	/// set, a reload prompt is shown for 0.5 s.
	/// </summary>
	public void fire_Btn_Clicked()
	{
		if (playerWeapon.weaponOrder [playerWeapon.childNum].GetComponent<WeaponBehavior> ().ammo + playerWeapon.weaponOrder [playerWeapon.childNum].GetComponent<WeaponBehavior> ().bulletsLeft == 0) {
			GameObject makeNoAmmoEffectOb = Instantiate (noAmmo, transform.position, transform.rotation) as GameObject;
			Destroy (makeNoAmmoEffectOb, 0.4f);
		} else if (WeaponBehavior.noAmmo == true) {
			GameObject doReload = Instantiate(reload, transform.position, transform.rotation) as GameObject;
			Destroy (doReload, 0.5f);
		}
	}

	/// <summary>
	/// Every pack costs a flat 200 cash, and the rounds added depend on the current weapon's name.
	/// For example, with 350 cash and the MP5 selected, ammo rises by 30 and cash drops to 150.
	/// </summary>
	public void bullet_Purchase_Btn_Clicked()
	{
		if (ZombiCtrlScript.noOfCash >= 200) {
			if (playerWeapon.weaponOrder [playerWeapon.childNum].name == "M1911") {
				playerWeapon.weaponOrder [playerWeapon.childNum].GetComponent<WeaponBehavior> ().ammo += 10;
				ZombiCtrlScript.noOfCash -= 200;

			} else if (playerWeapon.weaponOrder [playerWeapon.childNum].name == "MP5") {
				playerWeapon.weaponOrder [playerWeapon.childNum].GetComponent<WeaponBehavior> ().ammo += 30;
				ZombiCtrlScript.noOfCash -= 200;
			} else if (playerWeapon.weaponOrder [playerWeapon.childNum].name == "AK47") {
				playerWeapon.weaponOrder [playerWeapon.childNum].GetComponent<WeaponBehavior> ().ammo += 20;
				ZombiCtrlScript.noOfCash -= 200;
			} else if (playerWeapon.weaponOrder [playerWeapon.childNum].name == "Sniper") {
				playerWeapon.weaponOrder [playerWeapon.childNum].GetComponent<WeaponBehavior> ().ammo += 5;
				ZombiCtrlScript.noOfCash -= 200;
			} else if (playerWeapon.weaponOrder [playerWeapon.childNum].name == "Shotgun") {
				playerWeapon.weaponOrder [playerWeapon.childNum].GetComponent<WeaponBehavior> ().ammo += 5;
				ZombiCtrlScript.noOfCash -= 200;
			}
			// The notice and isPurchase let other scripts react to the purchase.
			GameObject toPurchaseText = Instantiate (purchseText, transform.position, transform.rotation) as GameObject;
			Destroy (toPurchaseText, 0.5f);
			isPurchase = true;
		} else {
			GameObject toNoCashText = Instantiate (noCash, transform.position, transform.rotation) as GameObject;
			Destroy (toNoCashText, 0.5f);
			isNoEnoughCash = true;
		
		}
	}

	/// <summary>
	/// Only offered while the player is below maximum hit points. Below 200 cash, the no-cash
	/// notice appears instead.
	/// </summary>
	public void health_Purchase_Btn_Clicked()
	{
		if (fpsPlayer.hitPoints < fpsPlayer.maximumHitPoints) {
			if (ZombiCtrlScript.noOfCash >= 200) {
				// Healing goes through GUIScript.tempHitPoint rather than hitPoints. For example,
				// with 260 cash the player pays 200, keeps 60, and tempHitPoint grows by 50.
				GUIScript.tempHitPoint += 50;
				ZombiCtrlScript.noOfCash -= 200;
				GameObject toPurchaseText = Instantiate (purchseText, transform.position, transform.rotation) as GameObject;
				Destroy (toPurchaseText, 0.5f);
				isPurchase = true;
			} else {
				GameObject toNoCashText = Instantiate (noCash, transform.position, transform.rotation) as GameObject;
				Destroy (toNoCashText, 0.5f);
				isNoEnoughCash = true;
			}
		}
	}

	/// <summary>
	/// Every mission handler follows this shape and needs unlockPoint at least equal to its own
	/// number, with both isBackBtnClicked and missionStart clear. From scene 1 the launch is
	/// delayed through Invoke; from any other scene scene 2 starts loading at once.
	/// </summary>
	public void mission_1_Btn_Clicked()
	{
		
		if (ActiveMissionAnimScript.unlockPoint >= 1 && !isBackBtnClicked && !missionStart) {
			if (Application.loadedLevel == 1) {
				// The loading image appears after 2.0 s and the load starts at 2.5 s.
				Invoke ("waitForShowLoadingImg", 2.0f);
				Invoke ("waitForLoadLevel", 2.5f);
			} else {
				// Same steps as waitForShowLoadingImg and waitForLoadLevel, run immediately and
				// without the ad.
				mission_canvas.SetActive (false);
				loadingImg.SetActive (true);
				ZombiCtrlScript.noOfAttackZombi = 0;
				
				Time.timeScale = 1;
				ao = Application.LoadLevelAsync (2);
				slider.value = ao.progress;
			}
			
			isMission_1_BtnClicked = true;
			noOfMissionStart = 1;
			Time.timeScale = 1;
			ZombiCtrlScript.noOfDeath = 0;
			// Each mission has its own saved cash key; GetFloat returns 0 when the key is missing.
			ZombiCtrlScript.noOfCash = PlayerPrefs.GetFloat ("player_cash_1");
			NextPointScript.index = 0;
			// Blocks further mission taps and Back_Btn_Clicked until Restart or Play clears it.
			missionStart = true;
			missionScrollRect.enabled = false;
			PlaySound.PlayClipAtPoint (missionSound, transform.position, MyAudioSettings.soundEffects);
		} else {
			// A locked or blocked tap only plays the unlock sound.
			PlaySound.PlayClipAtPoint (unlockMissionSound, transform.position, MyAudioSettings.soundEffects);
		}	

	}

	/// <summary>
	/// Same as mission 1, with its own unlock threshold, starting kill count, cash key and
	/// NextPointScript.index.
	/// </summary>
	public void mission_2_Btn_Clicked()
	{
		if (ActiveMissionAnimScript.unlockPoint >= 2 && !isBackBtnClicked && !missionStart) {

			if (Application.loadedLevel == 1) {
				Invoke ("waitForShowLoadingImg", 2.0f);
				Invoke ("waitForLoadLevel", 2.5f);
			} else {
				mission_canvas.SetActive (false);
				loadingImg.SetActive (true);
				ZombiCtrlScript.noOfAttackZombi = 0;
				
				Time.timeScale = 1;
				ao = Application.LoadLevelAsync (2);
				slider.value = ao.progress;
			}
			isMission_2_BtnClicked = true;
			noOfMissionStart = 2;
			ZombiCtrlScript.noOfDeath = 9;
			ZombiCtrlScript.noOfCash = PlayerPrefs.GetFloat ("player_cash_2");
			NextPointScript.index = 1;
			missionStart = true;
			missionScrollRect.enabled = false;
			PlaySound.PlayClipAtPoint (missionSound, transform.position, MyAudioSettings.soundEffects);
		} else {
			PlaySound.PlayClipAtPoint (unlockMissionSound, transform.position, MyAudioSettings.soundEffects);
		}	
	}
	
	public void mission_3_Btn_Clicked()
	{
		if (ActiveMissionAnimScript.unlockPoint >= 3 && !isBackBtnClicked && !missionStart) {

			if (Application.loadedLevel == 1) {
				Invoke ("waitForShowLoadingImg", 2.0f);
				Invoke ("waitForLoadLevel", 2.5f);
			} else {
				mission_canvas.SetActive (false);
				loadingImg.SetActive (true);
				ZombiCtrlScript.noOfAttackZombi = 0;
				
				Time.timeScale = 1;
				ao = Application.LoadLevelAsync (2);
				slider.value = ao.progress;
			}
			isMission_3_BtnClicked = true;
			noOfMissionStart = 3;
			ZombiCtrlScript.noOfDeath = 21;
			ZombiCtrlScript.noOfCash = PlayerPrefs.GetFloat ("player_cash_3");
			NextPointScript.index = 2;
			missionStart = true;
			missionScrollRect.enabled = false;
			PlaySound.PlayClipAtPoint (missionSound, transform.position, MyAudioSettings.soundEffects);
		} else {
			PlaySound.PlayClipAtPoint (unlockMissionSound, transform.position, MyAudioSettings.soundEffects);
		}	
	}
	
	public void mission_4_Btn_Clicked()
	{
		if (ActiveMissionAnimScript.unlockPoint >= 4 && !isBackBtnClicked && !missionStart) {

			if (Application.loadedLevel == 1) {
				Invoke ("waitForShowLoadingImg", 2.0f);
				Invoke ("waitForLoadLevel", 2.5f);
			} else {
				mission_canvas.SetActive (false);
				loadingImg.SetActive (true);
				ZombiCtrlScript.noOfAttackZombi = 0;
				
				Time.timeScale = 1;
				ao = Application.LoadLevelAsync (2);
				slider.value = ao.progress;
			}
			isMission_4_BtnClicked = true;
			noOfMissionStart = 4;
			ZombiCtrlScript.noOfDeath = 34;
			ZombiCtrlScript.noOfCash = PlayerPrefs.GetFloat ("player_cash_4");
			NextPointScript.index = 4;
			missionStart = true;
			missionScrollRect.enabled = false;
			PlaySound.PlayClipAtPoint (missionSound, transform.position, MyAudioSettings.soundEffects);
		} else {
			PlaySound.PlayClipAtPoint (unlockMissionSound, transform.position, MyAudioSettings.soundEffects);
		}	
	}
	
	public void mission_5_Btn_Clicked()
	{
		if (ActiveMissionAnimScript.unlockPoint >= 5 && !isBackBtnClicked && !missionStart) {

			if (Application.loadedLevel == 1) {
				Invoke ("waitForShowLoadingImg", 2.0f);
				Invoke ("waitForLoadLevel", 2.5f);
			} else {
				mission_canvas.SetActive (false);
				loadingImg.SetActive (true);
				ZombiCtrlScript.noOfAttackZombi = 0;
				
				Time.timeScale = 1;
				ao = Application.LoadLevelAsync (2);
				slider.value = ao.progress;
			}
			isMission_5_BtnClicked = true;
			noOfMissionStart = 5;
			ZombiCtrlScript.noOfDeath = 49;
			ZombiCtrlScript.noOfCash = PlayerPrefs.GetFloat ("player_cash_5");
			NextPointScript.index = 5;
			missionStart = true;
			missionScrollRect.enabled = false;
			PlaySound.PlayClipAtPoint (missionSound, transform.position, MyAudioSettings.soundEffects);
		} else {
			PlaySound.PlayClipAtPoint (unlockMissionSound, transform.position, MyAudioSettings.soundEffects);
		}	
	}
	
	public void mission_6_Btn_Clicked()
	{
		if (ActiveMissionAnimScript.unlockPoint >= 6 && !isBackBtnClicked && !missionStart) {

			if (Application.loadedLevel == 1) {
				Invoke ("waitForShowLoadingImg", 2.0f);
				Invoke ("waitForLoadLevel", 2.5f);
			} else {
				mission_canvas.SetActive (false);
				loadingImg.SetActive (true);
				ZombiCtrlScript.noOfAttackZombi = 0;
				
				Time.timeScale = 1;
				ao = Application.LoadLevelAsync (2);
				slider.value = ao.progress;
			}
			isMission_6_BtnClicked = true;
			noOfMissionStart = 6;
			ZombiCtrlScript.noOfDeath = 66;
			ZombiCtrlScript.noOfCash = PlayerPrefs.GetFloat ("player_cash_6");
			NextPointScript.index = 8;
			// From mission 6 on, the handlers also set toggleFloorLights.temp.
			toggleFloorLights.temp = true;
			missionStart = true;
			missionScrollRect.enabled = false;
			PlaySound.PlayClipAtPoint (missionSound, transform.position, MyAudioSettings.soundEffects);
		} else {
			PlaySound.PlayClipAtPoint (unlockMissionSound, transform.position, MyAudioSettings.soundEffects);
		}	
		
	}
	
	public void mission_7_Btn_Clicked()
	{
		if (ActiveMissionAnimScript.unlockPoint >= 7 && !isBackBtnClicked && !missionStart) {

			if (Application.loadedLevel == 1) {
				Invoke ("waitForShowLoadingImg", 2.0f);
				Invoke ("waitForLoadLevel", 2.5f);
			} else {
				mission_canvas.SetActive (false);
				loadingImg.SetActive (true);
				ZombiCtrlScript.noOfAttackZombi = 0;
				
				Time.timeScale = 1;
				ao = Application.LoadLevelAsync (2);
				slider.value = ao.progress;
			}
			isMission_7_BtnClicked = true;
			noOfMissionStart = 7;
			ZombiCtrlScript.noOfDeath = 81;
			ZombiCtrlScript.noOfCash = PlayerPrefs.GetFloat ("player_cash_7");
			NextPointScript.index = 9;
			toggleFloorLights.temp = true;
			missionStart = true;
			missionScrollRect.enabled = false;
			PlaySound.PlayClipAtPoint (missionSound, transform.position, MyAudioSettings.soundEffects);
		} else {
			PlaySound.PlayClipAtPoint (unlockMissionSound, transform.position, MyAudioSettings.soundEffects);
		}	
		
	}
	
	public void mission_8_Btn_Clicked()
	{
		if (ActiveMissionAnimScript.unlockPoint >= 8 && !isBackBtnClicked && !missionStart) {

			if (Application.loadedLevel == 1) {
				Invoke ("waitForShowLoadingImg", 2.0f);
				Invoke ("waitForLoadLevel", 2.5f);
			} else {
				mission_canvas.SetActive (false);
				loadingImg.SetActive (true);
				ZombiCtrlScript.noOfAttackZombi = 0;
				
				Time.timeScale = 1;
				ao = Application.LoadLevelAsync (2);
				slider.value = ao.progress;
			}
			isMission_8_BtnClicked = true;
			noOfMissionStart = 8;
			ZombiCtrlScript.noOfDeath = 92;
			ZombiCtrlScript.noOfCash = PlayerPrefs.GetFloat ("player_cash_8");
			NextPointScript.index = 10;
			toggleFloorLights.temp = true;
			missionStart = true;
			missionScrollRect.enabled = false;
			PlaySound.PlayClipAtPoint (missionSound, transform.position, MyAudioSettings.soundEffects);
		} else {
			PlaySound.PlayClipAtPoint (unlockMissionSound, transform.position, MyAudioSettings.soundEffects);
		}	
		
	}
	
	/// <summary>
	/// Unlike missions 1–8, this handler does not set noOfDeath or NextPointScript.index, so those
	/// keep whatever values they already had.
	/// </summary>
	public void mission_9_Btn_Clicked()
	{
		if (ActiveMissionAnimScript.unlockPoint >= 9 && !isBackBtnClicked && !missionStart) {

			if (Application.loadedLevel == 1) {
				Invoke ("waitForShowLoadingImg", 2.0f);
				Invoke ("waitForLoadLevel", 2.5f);
			} else {
				mission_canvas.SetActive (false);
				loadingImg.SetActive (true);
				ZombiCtrlScript.noOfAttackZombi = 0;
				
				Time.timeScale = 1;
				ao = Application.LoadLevelAsync (2);
				slider.value = ao.progress;
			}
			isMission_9_BtnClicked = true;
			noOfMissionStart = 9;
			toggleFloorLights.temp = true;
			missionStart = true;
			missionScrollRect.enabled = false;
			ZombiCtrlScript.noOfCash = PlayerPrefs.GetFloat ("player_cash_9");
			PlaySound.PlayClipAtPoint (missionSound, transform.position, MyAudioSettings.soundEffects);
		} else {
			PlaySound.PlayClipAtPoint (unlockMissionSound, transform.position, MyAudioSettings.soundEffects);
		}	
		
	}
	
	/// <summary>
	/// Like mission 9, it sets cash and the floor-light flag but leaves noOfDeath and
	/// NextPointScript.index unchanged.
	/// </summary>
	public void mission_10_Btn_Clicked()
	{
		if (ActiveMissionAnimScript.unlockPoint >= 10 && !isBackBtnClicked && !missionStart) {

			if (Application.loadedLevel == 1) {
				Invoke ("waitForShowLoadingImg", 2.0f);
				Invoke ("waitForLoadLevel", 2.5f);
			} else {
				mission_canvas.SetActive (false);
				loadingImg.SetActive (true);
				ZombiCtrlScript.noOfAttackZombi = 0;
				
				Time.timeScale = 1;
				ao = Application.LoadLevelAsync (2);
				slider.value = ao.progress;
			}
			isMission_10_BtnClicked = true;
			noOfMissionStart = 10;
			toggleFloorLights.temp = true;
			missionStart = true;
			missionScrollRect.enabled = false;
			ZombiCtrlScript.noOfCash = PlayerPrefs.GetFloat ("player_cash_10");
			PlaySound.PlayClipAtPoint (missionSound, transform.position, MyAudioSettings.soundEffects);
		} else {
			PlaySound.PlayClipAtPoint (unlockMissionSound, transform.position, MyAudioSettings.soundEffects);
		}	
	}

	/// <summary>
	/// Runs 2.0 s after a mission tap in scene 1, swapping the mission list for the loading image.
	/// </summary>
	void waitForShowLoadingImg(){
		mission_canvas.SetActive (false);
		loadingImg.SetActive (true);
		ZombiCtrlScript.noOfAttackZombi = 0;
	}

	/// <summary>
	/// Restores normal time before starting the async load, which Update then tracks through ao.
	/// The interstitial is scheduled 1 s later through ShowAd.
	/// </summary>
	void waitForLoadLevel(){
		Time.timeScale = 1;
		ao = Application.LoadLevelAsync (2);
		slider.value = ao.progress;
		Invoke ("ShowAd", 1.0f);
	}

	void ShowAd(){
		HZInterstitialAd.Show();
	}

	/// <summary>
	/// Delayed so the dialog stays visible for 0.5 s after its exit tap.
	/// </summary>
	void waitForSoundDialog()
	{
		setting_dialog.SetActive(false);
	}
	
	void waitForHelpDialog()
	{
		help_dialog.SetActive(false);
	}

	/// <summary>
	/// Only sets a flag for other scripts; Start clears it on the next scene load.
	/// </summary>
	public void music_Btn_Clicked()
	{
		isMusicBtnClicked = true;
	}

	/// <summary>
	/// Only sets a flag for other scripts; Start clears it on the next scene load.
	/// </summary>
	public void sound_Btn_Clicked()
	{
		isSoundBtnClicked = true;
	}

}
