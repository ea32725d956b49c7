using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    const string Over = "over true false 0 0 0 0 0 0 0 0 0";

    static bool Url(string line)
    {
        return line.StartsWith("OpenURL");
    }

    static bool Social(string line)
    {
        return line.StartsWith("Report") || line.EndsWith("UI");
    }

    [Fact]
    public void StartUpShowsCarSelectWithMusicAdsAndTheSignInOnce()
    {
        player.Coins = 1200;
        player.Tickets = 3;
        Start();
        string[] shown = Run("show");
        Assert.Contains("play BGM0", shown);
        Assert.Contains("Advertisement.Initialize " + AdsIds.unityId, shown);
        Assert.DoesNotContain("MenuView", shown);
        Assert.Contains("txt txtCarName Roadster", shown);
        Assert.Contains("txt txtCoin 1200", shown);
        Assert.Contains("txt txtTickets 3", shown);
        Assert.Contains("img imgSign", shown);
        Assert.DoesNotContain("img imgSign", Run("click btnCloseSign", "click btnBack", "click btnNext", "show"));
    }

    [Fact]
    public void CarSelectBackShowsTheMenuAndItsNextCarSelect()
    {
        Start();
        string[] menu = Run("click btnBack", "show");
        Assert.Contains("MenuView", menu);
        Assert.DoesNotContain("CarsView", menu);
        Assert.True(GameMgr.Instance.menuBack);
        Assert.Contains("CarsView", Run("click btnNext", "show"));
    }

    [Fact]
    public void ExitShowsAnAdThenTheSharePanelWhichQuits()
    {
        Start();
        string[] exit = Run("click btnBack", "click btnExit", "show");
        Assert.Contains("Advertisement.Show", exit);
        Assert.DoesNotContain("ShareView", exit);
        Assert.Contains("ShareView", Run("wait 0.2", "show"));
        Assert.Contains("Quit", Run("click btnExit"));
    }

    [Fact]
    public void MoreGamesOpensTheOtherGamesAndShares()
    {
        Start();
        Assert.Contains("img imgMore", Run("click btnBack", "click btnMoreGame", "show"));
        string[] urls = Run("click btnGame1", "click btnGame2", "click btnShare").Where(Url).ToArray();
        Assert.Equal(new[] { "OpenURL market://details?id=" + AdsIds.game1, "OpenURL market://details?id=" + AdsIds.game2,
            "OpenURL mailto:?body=market://details?id=" + Application.identifier }, urls);
    }

    [Fact]
    public void RateShareAndGameLinksOpenTheStoreFromEachScreen()
    {
        Start();
        string[] expected = { "OpenURL market://details?id=" + Application.identifier,
            "OpenURL mailto:?body=market://details?id=" + Application.identifier, "OpenURL market://details?id=com.crazy.traffic.racing.game" };
        Assert.Equal(expected, Run("click btnBack", "click btnRate", "click btnShare", "click btnGame1").Where(Url));
        Assert.Equal(expected, Run("click btnNext", "click btnRate", "click btnShare", "click btnGame2").Where(Url));
        Assert.Equal(expected, Run(Over, "click btnRate", "click btnShare", "click btnGame1").Where(Url));
    }

    [Fact]
    public void RankAndLevelReportTheUnlockedMapsFromEachScreen()
    {
        UnlockMaps(2);
        Start();
        string[] expected = { "ReportScore 2 to board 1", "ShowLeaderboardUI", "ReportProgress 2 100", "ShowAchievementsUI" };
        Assert.Equal(expected, Run("click btnRank", "click btnLevel").Where(Social));
        Assert.Equal(expected, Run("click btnBack", "click btnRank", "click btnLevel").Where(Social));
        Assert.Equal(expected, Run(Over, "click btnRank", "click btnAchievement").Where(Social));
    }

    [Fact]
    public void SettingsSwitchTheMusicOffAndOn()
    {
        Start();
        Assert.Contains("txt txtMusic Off", Run("click btnSet", "click btnMusic", "show"));
        Assert.Equal(0, SoundManager.Instance.BGMVolume);
        Assert.Contains("txt txtMusic On", Run("click btnMusic", "show"));
        Assert.Equal(1, SoundManager.Instance.BGMVolume);
        Assert.DoesNotContain("SetView", Run("click btnBack", "show"));
    }

    [Fact]
    public void FreeCoinsFromEachScreenAddToBothCoinLabels()
    {
        Start();
        Assert.Contains("txt txtCoin " + GameData.freeCoins, Run("click btnFreeCoins", "show"));
        string[] map = Run("click btnNext", "click btnGetFree", "show");
        Assert.Contains("txt txtPlayerCoin " + 2 * GameData.freeCoins, map);
        Assert.Contains("txt txtCoin " + 2 * GameData.freeCoins, map);
        Run("click btnBack", "click btnBack", "click btnFreeCoins", Over, "click btnFreeCoins");
        Assert.Equal(4 * GameData.freeCoins, player.Coins);
    }
}
