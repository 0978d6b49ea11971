// The host's part: builds level 1 (the menu) and level 2 (the game) as their Unity scenes would, objects,
// components and inspector fields, with blank placeholders for art, sounds and prefabs. No game logic.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register gives Host both builders, and Host.Load clears the scene before calling one; each
/// builder then empties Screens and creates every object of its level, setting fields directly.
/// </summary>
public static class Levels
{
    // The dialogs and canvases of the loaded level, for the state command.
    public static readonly List<GameObject> Screens = new List<GameObject>();

    /// <summary>
    /// Named waypoints; BuildGame gives each one to the public Transform fields of FPSmoveScript or
    /// FPSrotateScript whose name, with position and point removed, equals the waypoint's name. A
    /// field position8_3 would get Point8_3 at (40, -31).
    /// </summary>
    static readonly (string name, float x, float z)[] Places =
    {
        ("1", 13, 0), ("2", 25, 0), ("3", 24, -13), ("bathCurtons", 34, -12), ("4", 5, -2),
        ("5", 20, -20), ("RoomA1", 19, -28), ("6", 32, -19), ("RoomB1", 31, -28), ("7", 44, -19), ("RoomC1", 43, -28),
        ("8_1", 30, -40), ("8_2", 31, -30), ("8_3", 40, -31), ("8_4", 39, -24), ("8_5", 33, -25), ("8_6", 34, -35),
        ("8_7", 48, -34), ("8_8", 47, -45), ("8_9", 58, -44), ("pillar", 57, -50), ("9_1", 57, -56), ("9_2", 45, -55),
        ("9_3", 46, -66), ("10", 60, -58), ("RoomA2", 59, -65), ("11", 72, -58), ("RoomC2", 71, -65), ("12", 60, -70),
        ("RoomB2", 61, -75)
    };
    /// <summary>
    /// Thirteen stops, one per route index, and wave k stands at stop k; with 12 waves the last
    /// stop, (61, -69), has no wave, and reaching it completes the mission in NextPointScript.
    /// </summary>
    static readonly (float x, float z)[] StopPlaces =
    {
        (0, 0), (12, 0), (24, 0), (24, -12), (6, -2), (19, -18.7f), (31, -19), (43, -19), (57, -44), (46, -65),
        (59, -58), (71, -58), (61, -69)
    };
    // Kills before a mission's stop are 0, 9, 21, 34, 49, 66, 81 and 92 (the mission buttons): the waves add up to them.
    static readonly int[] WaveSizes = { 9, 12, 7, 6, 15, 6, 6, 5, 15, 11, 6, 6 };
    /// <summary>
    /// Zombie j takes entry j % 4 from this array and from ZombieNames, so tag and name stay
    /// paired: j = 4 is again Zombi-1 named Zombie.
    /// </summary>
    static readonly string[] ZombieTags = { "Zombi-1", "Zombi-2", "Zombi-3", "Zombi-4" };
    static readonly string[] ZombieNames = { "Zombie", "Jill1", "GirlScout1", "ZombiesGirl1" };
    /// <summary>
    /// Weapon slots in weaponOrder order; a gun starts with a full clip of GunClips[i] rounds plus
    /// three clips in reserve, so the MP5 has 30 and 90, and the two Slot entries have none.
    /// </summary>
    static readonly string[] Guns = { "Slot0", "Slot1", "M1911", "MP5", "AK47", "Shotgun", "Sniper" };
    static readonly int[] GunClips = { 0, 0, 12, 30, 30, 6, 5 };

    /// <summary>
    /// Host.Load calls the builder stored under the level number, so only levels 1 and 2 have
    /// builders.
    /// </summary>
    public static void Register()
    {
        Host.Levels[1] = BuildMenu;
        Host.Levels[2] = BuildGame;
    }

    /// <summary>
    /// The GameObject constructor adds the object to Host.Scene; x and z are world coordinates with
    /// y set to 0, for children too.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float z = 0)
    {
        var made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.transform.position = new Vector3(x, 0, z);
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// Dialogs start hidden unless told otherwise and are listed in Screens; the state command
    /// shows only those that are activeInHierarchy, so a dialog under a hidden parent does not
    /// count.
    /// </summary>
    static GameObject Dialog(string name, GameObject parent, bool active = false)
    {
        var dialog = Make(name, parent, active);
        Screens.Add(dialog);
        return dialog;
    }

    static T Add<T>(string name, GameObject parent) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    static T Animated<T>(string name, GameObject parent) where T : Component, new()
    {
        var part = Add<T>(name, parent);
        part.gameObject.AddComponent<Animator>();
        return part;
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    /// <summary>
    /// Numbers start at 1: Clips("ZombieDeath", 4) gives ZombieDeath1 to ZombieDeath4.
    /// </summary>
    static AudioClip[] Clips(string name, int count)
    {
        return Enumerable.Range(1, count).Select(i => Clip(name + i)).ToArray();
    }

    // What both levels' canvases carry: the loading screen, the promo icons and the mission sounds.
    static Canvas_btn_ctrl_script Canvas(GameObject root, GameObject icons)
    {
        root.AddComponent<AudioSource>();
        var canvas = root.AddComponent<Canvas_btn_ctrl_script>();
        // One hidden object serves as both loadingImg and LoadingCanvas, and the slider and
        // loading text sit under it.
        canvas.loadingImg = canvas.LoadingCanvas = Dialog("LoadingScreen", root);
        canvas.slider = Add<Slider>("Slider", canvas.loadingImg);
        canvas.loadingText = Add<Text>("LoadingText", canvas.loadingImg);
        // Seven inactive promo icons under icons, so they hide together with that parent.
        canvas.moreGamesList = Enumerable.Range(0, 7).Select(i => Make("PromoIcon" + i, icons, false)).ToArray();
        canvas.missionSound = Clip("MissionSound");
        canvas.unlockMissionSound = Clip("LockedSound");
        // Music sits at the root, so hiding a canvas does not hide it; its name follows the root,
        // as MenuMusic or HUDMusic. PlaySound's Start, called on the first frame, takes this
        // AudioSource as the background music.
        var music = Make("Music");
        music.AddComponent<AudioSource>().clip = Clip(root.name + "Music");
        music.AddComponent<PlaySound>();
        return canvas;
    }

    static void BuildMenu()
    {
        // Host.Load has already dropped the previous level's objects, so their dialogs must leave
        // Screens as well.
        Screens.Clear();
        var root = Make("Menu");
        // Only the main canvas starts shown; switch_Canvas_script_Menu later swaps it with the
        // mission canvas.
        var main = Dialog("MainCanvas", root, true);
        var missions = Dialog("MissionCanvas", root);
        var menu = Canvas(root, main);
        // Host.Frame starts a script only on an active object, so this Start, which reloads
        // unlockPoint, waits until the mission canvas is first shown.
        missions.AddComponent<ActiveMissionAnimScript>();
        var switcher = root.AddComponent<switch_Canvas_script_Menu>();
        switcher.mainCanvas = main;
        switcher.missionCanvas = menu.mission_canvas = missions;
        menu.setting_dialog = Dialog("SettingDialog", root);
        // MyAudioSettings updates only while the setting dialog is shown, so the sound and music
        // button flags are handled only then.
        menu.setting_dialog.AddComponent<MyAudioSettings>();
        menu.help_dialog = Dialog("HelpDialog", root);
        menu.quitCanvas = Dialog("QuitDialog", root);
        menu.playBtn = Add<Button>("PlayBtn", main);
        menu.settingBtn = Add<Button>("SettingBtn", main);
        menu.helpBtn = Add<Button>("HelpBtn", main);
        menu.shareBtn = Add<Button>("ShareBtn", main);
        menu.moreBtn = Add<Button>("MoreBtn", main);
        menu.scrollRect = Add<ScrollRect>("MoreGamesScroll", main);
        menu.missionScrollRect = Add<ScrollRect>("MissionScroll", missions);
        foreach (var name in new[] { "Yaku", "Prisoner", "WarZombie" })
        {
            var zombie = Make(name);
            zombie.AddComponent<AudioSource>();
            zombie.AddComponent<Animator>();
            var live = zombie.AddComponent<liveMenuScript>();
            live.zombie = zombie;
            live.carHitSound = Clip("CarHit");
            live.burningFire = Clip("BurningFire");
        }
    }

    static void BuildGame()
    {
        Screens.Clear();
        // Every player script sits on one object, so weapons.transform.position is the player's
        // position, as Shoot and State assume.
        var player = Make("Player");
        var walker = player.AddComponent<FPSRigidBodyWalker>();
        var fpsPlayer = player.AddComponent<FPSPlayer>();
        var weapons = player.AddComponent<PlayerWeapons>();
        var camera = Make("Camera", player);
        // One sprite per gun, in the same order as weaponOrder, so a slot index also picks its
        // sprite.
        var sprites = Guns.Select(g => new Sprite { name = g }).ToArray();
        weapons.weaponOrder = new GameObject[Guns.Length];
        for (int i = 0; i < Guns.Length; i++)
        {
            weapons.weaponOrder[i] = Make(Guns[i], player, Guns[i] == "M1911");
            var gun = weapons.weaponOrder[i].AddComponent<WeaponBehavior>();
            gun.bulletsPerClip = gun.bulletsLeft = GunClips[i];
            gun.ammo = GunClips[i] * 3;
            gun.haveWeapon = Guns[i] == "M1911";
        }
        // Slot 2 is the M1911, the only gun active and owned at the start; the drawn weapon is
        // read through weaponOrder[childNum], so this index must match it.
        weapons.childNum = 2;

        // A repeated name in Places would make ToDictionary throw.
        var places = Places.ToDictionary(p => p.name, p => Make("Point" + p.name, null, true, p.x, p.z).transform);
        var move = player.AddComponent<FPSmoveScript>();
        var rotate = player.AddComponent<FPSrotateScript>();
        // GetFields lists only public fields; Replace is case-sensitive and removes every
        // occurrence, and fields that are not Transforms or that match no waypoint stay unset.
        foreach (var field in typeof(FPSmoveScript).GetFields().Concat(typeof(FPSrotateScript).GetFields()))
        {
            string place = field.Name.Replace("position", "").Replace("point", "");
            if (field.FieldType == typeof(Transform) && places.ContainsKey(place))
            {
                // The field's declaring type decides which of the two components receives the
                // waypoint.
                field.SetValue(field.DeclaringType == typeof(FPSmoveScript) ? move : rotate, places[place]);
            }
        }
        move.player = player.transform;
        move.playerHitP = fpsPlayer;
        move.m1911Gun = weapons.weaponOrder[2];
        move.mp5Gun = weapons.weaponOrder[3];
        move.ak47Gun = weapons.weaponOrder[4];
        move.shootGun = weapons.weaponOrder[5];
        move.sniperGun = weapons.weaponOrder[6];

        var hud = Make("HUD");
        var ctrl = Canvas(hud, hud);
        // Made with Make, not Dialog, so this mission canvas is not listed in Screens.
        ctrl.mission_canvas = Make("MissionCanvas", hud, false);
        ctrl.missionScrollRect = Add<ScrollRect>("MissionScroll", ctrl.mission_canvas);
        ctrl.pause_btn = Dialog("PauseButton", hud, true);
        ctrl.pause_game_dialog = Dialog("PauseDialog", hud);
        ctrl.mission_complete_dialog = Dialog("MissionCompleteDialog", hud);
        ctrl.mission_failed_dialog = Dialog("MissionFailedDialog", hud);
        // The controller and FPSrotateScript share these canvases, so either one can show or hide
        // the same object.
        ctrl.weaponAddedCanvas = rotate.canvas_add_weapon = Dialog("WeaponAddedCanvas", hud);
        ctrl.congratsCanvas = rotate.canvas_congratulation = Dialog("CongratsCanvas", hud);
        ctrl.fpsPlayer = ctrl.fpsPlayerScript = fpsPlayer;
        ctrl.playerWeapon = weapons;
        ctrl.noAmmo = Make("NoAmmo", null, false);
        ctrl.reload = Make("Reload", null, false);
        ctrl.noCash = Make("NoCash", null, false);
        ctrl.purchseText = Make("Purchased", null, false);
        ctrl.noAmmoSound = Clip("NoAmmoSound");
        ctrl.camera = camera;
        ctrl.startingPoint = Make("StartingPoint", null, true, 10, 0).transform;

        rotate.camCtrlStript = camera.AddComponent<SmoothMouseLook>();
        rotate.player = walker;
        rotate.playerWeapon = weapons;
        rotate.weaponBehaviour = weapons.weaponOrder[2].GetComponent<WeaponBehavior>();
        // Each canvas gets its own TapToContinue object, even though both objects have the same
        // name.
        rotate.weaponAddedImg = Animated<Image>("WeaponAddedImage", ctrl.weaponAddedCanvas);
        rotate.congrateTxt = Animated<Text>("CongratsText", ctrl.weaponAddedCanvas);
        rotate.tapToContinueTxt = Animated<Text>("TapToContinue", ctrl.weaponAddedCanvas);
        rotate.setAddedWeaponImg = Add<Image>("AddedWeapon", ctrl.weaponAddedCanvas);
        rotate.weaponNametext = Add<Text>("WeaponName", ctrl.weaponAddedCanvas);
        rotate.congtatesImage = Animated<Image>("CongratsImage", ctrl.congratsCanvas);
        rotate.congratsTapToContinue = Animated<Text>("TapToContinue", ctrl.congratsCanvas);
        rotate.mp5Sprite = sprites[3];
        rotate.ak47Sprite = sprites[4];
        rotate.shootgunSprite = sprites[5];
        rotate.sniperSprite = sprites[6];

        // GUIScript sits on the HUD root, which stays active, so it checks hit points every frame.
        var gui = hud.AddComponent<GUIScript>();
        gui.fpsPlayer = fpsPlayer;
        gui.mission_failed_dialog = ctrl.mission_failed_dialog;
        gui.pause_btn = ctrl.pause_btn;
        // The button starts with the M1911 sprite, index 2; weapon_Img_chang on the same object
        // changes this Image through GetComponent.
        var switchImage = Add<Image>("SwitchButton", hud);
        switchImage.sprite = sprites[2];
        var switcher = switchImage.gameObject.AddComponent<weapon_Img_chang>();
        switcher.playerWeapon = weapons;
        switcher.weaponSprites = sprites;
        // The hurt canvas starts hidden, so switch_Hurt_img updates only while it is shown.
        var hurt = Dialog("HurtCanvas", hud);
        hurt.AddComponent<switch_Hurt_img>().hurtImages = new[] { Make("Hurt0", hurt), Make("Hurt1", hurt) };

        var route = Make("Route").AddComponent<NextPointScript>();
        route.player = player.transform;
        route.mission_complete_dialog = ctrl.mission_complete_dialog;
        route.pause_btn = ctrl.pause_btn;
        // Stop k is the object Stopk at StopPlaces[k].
        route.stops = StopPlaces.Select((s, k) => Make("Stop" + k, null, true, s.x, s.z).transform).ToArray();
        route.zombieWaves = new GameObject[WaveSizes.Length];
        // Every wave starts inactive; NextPointScript activates wave k while the player is at stop
        // k.
        for (int k = 0; k < WaveSizes.Length; k++)
        {
            route.zombieWaves[k] = Make("Wave" + k, null, false);
            for (int j = 0; j < WaveSizes[k]; j++)
            {
                // Zombies spread evenly around the stop at 14, 18 or 22 units, chosen by j % 3. In
                // wave 0 (9 zombies, stop (0, 0)), j = 3 gets an angle of 120 degrees and distance
                // 14, so it stands at about (-7, 12.1).
                double angle = 2 * System.Math.PI * j / WaveSizes[k];
                float distance = 14 + 4 * (j % 3);
                // Each body sits under its own holder object, such as Wave0Zombie3, which the
                // script receives as selfActiveParent.
                var parent = Make("Wave" + k + "Zombie" + j, route.zombieWaves[k]);
                var body = Make(ZombieNames[j % 4], parent, true, StopPlaces[k].x + distance * (float)System.Math.Cos(angle), StopPlaces[k].z + distance * (float)System.Math.Sin(angle));
                body.tag = ZombieTags[j % 4];
                body.AddComponent<AudioSource>();
                body.AddComponent<Animator>();
                body.AddComponent<Rigidbody>();
                // NextPointScript counts these scripts in each wave, inactive ones included, so
                // its kill totals follow WaveSizes.
                var zombie = body.AddComponent<ZombiCtrlScript>();
                zombie.nav = body.AddComponent<NavMeshAgent>();
                zombie.nav.stoppingDistance = 1.5f;
                zombie.player = player.transform;
                zombie.zombiesForDist = body.transform;
                zombie.selfActiveParent = parent;
                zombie.canvasHurt = hurt;
                zombie.attackSound = Clips("ZombieAttack", 3);
                zombie.deathSound = Clips("ZombieDeath", 4);
                zombie.childDeathSound = Clips("ChildDeath", 1);
                zombie.femaleDeathSound = Clip("FemaleDeath");
                zombie.headShotSound = Clip("HeadShot");
                zombie.zombiedeathscore = Add<TextMesh>("DeathScore", body);
            }
        }
    }
}
