/*
 * Runs the built example as its own dotnet process, feeds it a whole script of commands and checks
 * the printed text: the mission list, the lock sound before the mission sound, the loading screen,
 * level 2, its first state line, and the usage line last.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

public class ExampleTests
{
    [Fact]
    public void TheStartCommandPlaysTypedCommandsFromTheMenuIntoTheGame()
    {
        var start = new ProcessStartInfo("dotnet", typeof(Commands).Assembly.Location)
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        };
        start.Environment["PLAYERPREFS_FILE"] = Path.GetTempFileName();
        using var example = Process.Start(start);
        example.StandardInput.Write("click Play_Btn_Clicked\nstate\nclick mission_3_Btn_Clicked\nclick mission_1_Btn_Clicked\nwait 3\nstate\nwait 3\nstate\nfly\n");
        // Closing input makes the example's ReadLine return null, so it exits after the script;
        // the unknown fly is the last command read, which is why the usage line ends the output.
        example.StandardInput.Close();
        string output = example.StandardOutput.ReadToEnd();
        example.WaitForExit();
        Assert.Contains("level 1, shown: MissionCanvas\n", output);
        Assert.Contains("[sound] LockedSound\n[sound] MissionSound\n", output);
        Assert.Contains("level 1, shown: LoadingScreen\n", output);
        Assert.Contains("[level] 2 loaded", output);
        Assert.Contains("level 2, shown: PauseButton\nHP 100, cash 0, kills 0, unlockPoint 1, mission 1\nstop 0, player at (0.0, 0.0, 0.0), weapon M1911 clip 12 reserve 36, living zombies at the stop 9\n", output);
        Assert.EndsWith("commands: click NAME | key escape | tap | shoot DAMAGE [head] | wait SECONDS | state\n", output);
    }
}
