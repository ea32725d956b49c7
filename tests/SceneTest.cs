using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the menu scene as the example does and types the same commands. The game keeps
/// static state, so the tests run one at a time on a PlayerPrefs.txt of their own, each setting the
/// saved state it needs.
/// </summary>
public abstract class SceneTest
{
    StringWriter output = new StringWriter();
    protected Player player = PlayerManager.Instance.player;

    static SceneTest()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
    }

    protected SceneTest()
    {
        Console.SetOut(output);
        player.Coins = 0;
        player.Tickets = 0;
        UnlockMaps(1);
        GameMgr.Instance.menuBack = false;
        GameMgr.Instance.isShowSign = false;
        CarManager.Instance.currentCar = CarManager.Instance.carList[0];
    }

    protected void Start()
    {
        Scene.Build();
    }

    // Types the commands and returns the lines printed since the last call, the start's included.
    protected string[] Run(params string[] commands)
    {
        foreach (string command in commands)
            Host.Run(command);
        string[] lines = output.ToString().Split('\n').Select(line => line.Trim()).ToArray();
        output.GetStringBuilder().Clear();
        return lines;
    }

    public static void Expect(string[] output, params string[] lines)
    {
        foreach (string line in lines)
            Assert.Contains(line, output);
    }

    // What the race does: the first count maps are unlocked.
    protected void UnlockMaps(int count)
    {
        for (int i = 0; i < MapManager.Instance.mapList.Count; i++)
            PreviewLabs.PlayerPrefs.SetInt("map" + i, i < count ? 0 : 1);
    }
}
