/*
 * A static constructor reads every settable static field of the assemblies holding Host, the game
 * scripts and Levels, before any test runs. Each test's constructor wipes PlayerPrefs and
 * registers the levels. NewRun then writes those first values back and loads level 1. The helpers
 * drive the game through Commands.Run, the same entry the example reads its input with, so tests
 * click, shoot and wait as a player would. Test parallelization is turned off because all of this
 * state is static and shared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new run of the game: every static field back to its first value, the menu loaded
// through the example's level builders, and the stand-ins' reports kept in Log.
public abstract class GameTest : IDisposable
{
    static readonly List<(FieldInfo field, object value)> firstValues;
    protected readonly List<string> Log = new List<string>();

    static GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
        // Types with open generic parameters are skipped because their static fields cannot be
        // read. Readonly and const fields are skipped because they cannot be set back. A field
        // whose first value is a reference other than a string is left out, so the object it
        // points to is not reset between tests.
        firstValues = new[] { typeof(Host).Assembly, typeof(Canvas_btn_ctrl_script).Assembly, typeof(Levels).Assembly }
            .SelectMany(a => a.GetTypes()).Where(t => !t.ContainsGenericParameters)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsInitOnly && !f.IsLiteral)
            .Select(f => (f, f.GetValue(null)))
            .Where(p => p.Item2 == null || p.Item2 is string || p.Item2.GetType().IsValueType)
            .ToList<(FieldInfo, object)>();
    }

    protected GameTest()
    {
        // PlayerPrefs are deleted only here, not in NewRun. A test can therefore save keys and
        // then call NewRun to start a run that finds them.
        PlayerPrefs.DeleteAll();
        Levels.Register();
        NewRun();
    }

    // A new run of the program: the saved PlayerPrefs stay.
    protected void NewRun()
    {
        foreach (var (field, value) in firstValues)
        {
            field.SetValue(null, value);
        }
        Host.Report = Log.Add;
        Host.Load(1);
    }

    public void Dispose()
    {
        // A nonzero Host.Errors fails the test at disposal, even when every assert passed.
        Assert.Equal(0, Host.Errors);
    }

    protected static T Find<T>() where T : Component
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static Canvas_btn_ctrl_script Canvas
    {
        get { return Find<Canvas_btn_ctrl_script>(); }
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands)
        {
            // The command is the assert's message, so a command that Run rejects names itself in
            // the failure.
            Assert.True(Commands.Run(command), command);
        }
    }

    protected static void Click(string button)
    {
        Do("click " + button);
    }

    protected static void StartMission(int mission)
    {
        Do("click Play_Btn_Clicked", "click mission_" + mission + "_Btn_Clicked", "wait 5");
        Assert.Equal(2, Application.loadedLevel);
    }

    protected static ZombiCtrlScript[] LivingZombies()
    {
        return UnityEngine.Object.FindObjectsOfType<ZombiCtrlScript>().Where(z => z.life > 0).ToArray();
    }

    protected static WeaponBehavior Gun(string name)
    {
        return Find<PlayerWeapons>().weaponOrder.Single(w => w.name == name).GetComponent<WeaponBehavior>();
    }

    protected static void KillWave()
    {
        var weapons = Find<PlayerWeapons>();
        // With rounds in the clip it shoots for 100; with an empty clip it waits 2 seconds, longer
        // than the 1.5 s reloadTime after which the weapon refills from its reserve. The cap of
        // 100 commands ends the loop when nothing changes, for example with the reserve empty too,
        // and the assert then fails instead of hanging.
        for (int shots = 0; LivingZombies().Length > 0 && shots < 100; shots++)
        {
            Do(weapons.weaponOrder[weapons.childNum].GetComponent<WeaponBehavior>().bulletsLeft > 0 ? "shoot 100" : "wait 2");
        }
        Assert.Empty(LivingZombies());
    }

    // Frames until the condition holds, at most the given game seconds.
    protected static void WaitFor(Func<bool> condition, float seconds)
    {
        // Game time is counted in steps of Host.FrameTime, not wall time. The condition is checked
        // before the first frame, so one that already holds takes no frame.
        for (float t = 0; !condition() && t < seconds; t += Host.FrameTime)
        {
            Host.Frame();
        }
        Assert.True(condition());
    }
}
