// The example: plays Unity's part for the game's scripts. It builds the levels (Levels.cs), loads the menu,
// then reads one command a line from standard input until its end or until the game quits:
//   click NAME | key escape | tap | shoot DAMAGE [head] | wait SECONDS | state
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        var reports = new List<string>();
        Host.Report = reports.Add;
        Levels.Register();
        Host.Load(1);
        Print(reports);
        string line;
        while (!Host.HasQuit && (line = Console.ReadLine()) != null)
        {
            if (!Commands.Run(line))
            {
                Console.WriteLine("commands: click NAME | key escape | tap | shoot DAMAGE [head] | wait SECONDS | state");
            }
            Print(reports);
        }
    }

    // What the stand-ins reported during one command, a repeated report once with its count.
    static void Print(List<string> reports)
    {
        foreach (var said in reports.GroupBy(r => r))
        {
            Console.WriteLine(said.Count() > 1 ? said.Key + " (x" + said.Count() + ")" : said.Key);
        }
        reports.Clear();
    }
}

public static class Commands
{
    // Runs one typed command; false when it is not one.
    public static bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.FirstOrDefault();
        var canvas = UnityEngine.Object.FindObjectOfType<Canvas_btn_ctrl_script>();
        var click = words.Length == 2 ? typeof(Canvas_btn_ctrl_script).GetMethod(words[1]) : null;
        float number = 0;
        bool hasNumber = words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        if (verb == "click" && click != null && canvas != null)
        {
            Host.Frame(() => click.Invoke(canvas, null));
        }
        else if (verb == "key" && words.Length == 2 && words[1] == "escape")
        {
            Host.Press(KeyCode.Escape);
        }
        else if (verb == "tap")
        {
            Host.Tap();
        }
        else if (verb == "shoot" && hasNumber)
        {
            Host.Frame(() => Shoot(number, words.Length > 2 && words[2] == "head"));
        }
        else if (verb == "wait" && hasNumber)
        {
            Host.Run(number);
        }
        else if (verb == "state")
        {
            State();
        }
        else
        {
            return verb == null;
        }
        return true;
    }

    // The controller package's hit, for the host: the drawn weapon's round strikes the nearest living zombie.
    static void Shoot(float damage, bool head)
    {
        var weapons = UnityEngine.Object.FindObjectOfType<PlayerWeapons>();
        var target = UnityEngine.Object.FindObjectsOfType<ZombiCtrlScript>().Where(z => z.life > 0)
            .OrderBy(z => Vector3.Distance(z.transform.position, weapons.transform.position)).FirstOrDefault();
        if (!weapons.weaponOrder[weapons.childNum].GetComponent<WeaponBehavior>().Fire())
        {
            Host.Report("clip empty");
        }
        else if (target != null)
        {
            target.headshot = head;
            target.ApplyDamage(damage);
            Host.Report("hit " + target.name + (head ? " in the head" : "") + ", life " + target.life);
        }
    }

    static void State()
    {
        Host.Report("level " + Application.loadedLevel + ", shown: " + string.Join(", ", Levels.Screens.Where(s => s.activeInHierarchy).Select(s => s.name)));
        Host.Report("HP " + GUIScript.tempHitPoint + ", cash " + ZombiCtrlScript.noOfCash + ", kills " + ZombiCtrlScript.noOfDeath
            + ", unlockPoint " + ActiveMissionAnimScript.unlockPoint + ", mission " + Canvas_btn_ctrl_script.noOfMissionStart);
        var weapons = UnityEngine.Object.FindObjectOfType<PlayerWeapons>();
        if (weapons != null)
        {
            var weapon = weapons.weaponOrder[weapons.childNum];
            var gun = weapon.GetComponent<WeaponBehavior>();
            Host.Report("stop " + FPSrotateScript.positionNo + ", player at " + weapons.transform.position + ", weapon " + weapon.name
                + " clip " + gun.bulletsLeft + " reserve " + gun.ammo + ", living zombies at the stop "
                + UnityEngine.Object.FindObjectsOfType<ZombiCtrlScript>().Count(z => z.life > 0));
        }
    }
}
