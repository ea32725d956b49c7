/*
 * Checks the race-over screen and the saved state by typing the game's commands. OverTests builds
 * the scene in-process through SceneTest, sends "over" with two flags (win, time over) and nine
 * figures, then reads the printed txt, img and btn lines. SavedStateTests runs the example as its
 * own process twice on one folder, so only what reaches PlayerPrefs.txt carries over.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class OverTests : SceneTest
{
    [Fact]
    public void RaceResultFillsTheFiguresShowsWinOrLoseAndUnpauses()
    {
        Start();
        Time.timeScale = 0;
        // The nine numbers after the flags fill the nine text fields in order; the comparison
        // takes the lines after "OverView" up to the first button line.
        string[] won = Run("over true false 1200 300 4.5 12 180 120 90 60 500", "show");
        Assert.Equal(new[] { "txt txtScore 1200", "txt txtCoins 300", "txt txtDis 4.5", "txt txtMiss 12", "txt txtHighSpeed 180",
            "txt txtMissCoins 120", "txt txtDisCoins 90", "txt txtHighSpeedCoins 60", "txt txtAwardCoins 500", "img imgWin" },
            won.SkipWhile(line => line != "OverView").Skip(1).TakeWhile(line => !line.StartsWith("btn")));
        // timeScale was set to 0 before the call, so this shows the over screen resets it to 1.
        Assert.Equal(1, Time.timeScale);
        string[] lost = Run("over false true 0 0 0 0 0 0 0 0 0", "show");
        Expect(lost, "img imgLose", "img imgTimeOver");
        Assert.DoesNotContain("img imgWin", lost);
    }

    [Fact]
    public void NextLoadsTheNextMapOrSceneZeroAfterTheLastAndRestartReloads()
    {
        Start();
        MapManager.Instance.currentMap = MapManager.Instance.mapList[0];
        Assert.Contains("LoadScene Play01", Run("over true false 0 0 0 0 0 0 0 0 0", "click btnNext"));
        // With mapList[5] current, Next falls back to scene 0.
        MapManager.Instance.currentMap = MapManager.Instance.mapList[5];
        Assert.Contains("LoadScene 0", Run("click btnNext"));
        Assert.Contains("LoadScene Play11", Run("click btnRestart"));
    }
}

public class SavedStateTests
{
    [Fact]
    public void CoinsSignInCarsAndMapsSurviveARestart()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        // Starts with 20000 coins and map1 set to 0, which UnlockMaps uses for unlocked.
        File.WriteAllText(Path.Combine(folder, "PlayerPrefs.txt"), "Coins=20000\nmap1=0\n");
        Play(folder, "click btnSign0", "click btnNextCar", "click btnBuy", "click btnUpSpeed", "click btnShowColor", "click btnPaint1", "click btnApplyColor");
        string[] restarted = Play(folder, "click btnNextCar", "show", "click btnNext", "show");
        // Buying, the speed upgrade and the paint together take the coins from 20000 to 13500.
        SceneTest.Expect(restarted, "txt txtCoin 13500", "txt txtTickets 1", "img imgSigned0", "btn btnSign1 shut", "txt txtCarName Coupe",
            "txt txtSpeed 1", "car car1 RGBA(0.000, 0.000, 1.000, 1.000)", "txt txtMapID 2");
        Assert.DoesNotContain("img imgLock", restarted);
    }

    // Runs the example in folder, as a user types the commands, and returns what it printed.
    static string[] Play(string folder, params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "Example.dll"));
        start.WorkingDirectory = folder;
        start.RedirectStandardInput = true;
        start.RedirectStandardOutput = true;
        using (Process example = Process.Start(start))
        {
            // The trailing quit lets the example exit, so ReadToEnd below returns.
            example.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
            example.StandardInput.Close();
            // All output is read before WaitForExit, so a full output pipe cannot hold the
            // process.
            string[] output = example.StandardOutput.ReadToEnd().Split('\n').Select(line => line.Trim()).ToArray();
            example.WaitForExit();
            return output;
        }
    }
}
