/*
 * Checks the start-up state and the screens around car select, which Start shows first. These are
 * the menu reached by Back, with its exit, share, settings and free-coin buttons, and the rank,
 * rate and link buttons repeated on several screens. The loops run the same clicks after each
 * entry command, including the fixed Over command. They compare only the OpenURL or report lines,
 * so each screen must wire those buttons to the same actions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    const string Over = "over true false 0 0 0 0 0 0 0 0 0";

    [Fact]
    public void StartUpShowsCarSelectWithMusicAdsAndTheSignInOnce()
    {
        player.Coins = 1200;
        player.Tickets = 3;
        Start();
        string[] shown = Run("show");
        Expect(shown, "play BGM0", "Advertisement.Initialize " + AdsIds.unityId, "txt txtCarName Roadster", "txt txtCoin 1200", "txt txtTickets 3", "img imgSign");
        Assert.DoesNotContain("MenuView", shown);
        // The sign-in panel opens only once: after it is closed and the player goes to the menu
        // and back, imgSign no longer shows.
        Assert.DoesNotContain("img imgSign", Run("click btnCloseSign", "click btnBack", "click btnNext", "show"));
    }

    [Fact]
    public void CarSelectBackShowsTheMenuAndItsNextCarSelect()
    {
        Start();
        string[] menu = Run("click btnBack", "show");
        Assert.Contains("MenuView", menu);
        Assert.DoesNotContain("CarsView", menu);
        Assert.Contains("CarsView", Run("click btnNext", "show"));
    }

    [Fact]
    public void ExitShowsAnAdThenTheSharePanelWhichQuits()
    {
        Start();
        string[] exit = Run("click btnBack", "click btnExit", "show");
        Assert.Contains("Advertisement.Show", exit);
        Assert.DoesNotContain("ShareView", exit);
        // The share panel is expected only after a 0.2 second wait, not together with the ad.
        Assert.Contains("ShareView", Run("wait 0.2", "show"));
        Assert.Contains("Quit", Run("click btnExit"));
    }

    [Fact]
    public void MoreGamesOpensTheOtherGamesAndShares()
    {
        Start();
        // More Games opens the share panel with imgMore visible, which is what ShowPanelAndMore
        // does.
        Assert.Contains("img imgMore", Run("click btnBack", "click btnMoreGame", "show"));
        // The game links open the store page for each AdsIds id. Share opens a mail link holding
        // the app's own store page.
        Expect(Run("click btnGame1", "click btnGame2", "click btnShare"), "OpenURL market://details?id=" + AdsIds.game1,
            "OpenURL market://details?id=" + AdsIds.game2, "OpenURL mailto:?body=market://details?id=" + Application.identifier);
    }

    [Fact]
    public void RateShareAndGameLinksOpenTheStoreFromEachScreen()
    {
        Start();
        string[] expected = { "OpenURL market://details?id=" + Application.identifier,
            "OpenURL mailto:?body=market://details?id=" + Application.identifier, "OpenURL market://details?id=com.crazy.traffic.racing.game" };
        // Car select uses btnGame2 where the other screens use btnGame1, yet all three are
        // expected to open the same fixed store id.
        foreach (string screen in new[] { "click btnBack", "click btnNext", Over })
            Assert.Equal(expected, Run(screen, "click btnRate", "click btnShare", "click btnGame" + (screen == "click btnNext" ? 2 : 1)).Where(line => line.StartsWith("OpenURL")));
    }

    [Fact]
    public void RankAndLevelReportTheUnlockedMapsFromEachScreen()
    {
        UnlockMaps(2);
        Start();
        // With two maps unlocked, the score reported to board 1 is 2.
        string[] expected = { "ReportScore 2 to board 1", "ShowLeaderboardUI", "ReportProgress 2 100", "ShowAchievementsUI" };
        // The first entry, wait 0, stays on car select but runs any calls already due.
        foreach (string[] screen in new[] { new[] { "wait 0", "click btnRank", "click btnLevel" },
            new[] { "click btnBack", "click btnRank", "click btnLevel" }, new[] { Over, "click btnRank", "click btnAchievement" } })
            Assert.Equal(expected, Run(screen).Where(line => line.StartsWith("Report") || line.EndsWith("UI")));
    }

    [Fact]
    public void SettingsSwitchTheMusicOffAndOn()
    {
        Start();
        Assert.Contains("txt txtMusic Off", Run("click btnSet", "click btnMusic", "show"));
        // Turning the music off sets the music source's volume to 0.
        Assert.Equal(0, SoundManager.Instance.BGMVolume);
        Assert.Contains("txt txtMusic On", Run("click btnMusic", "show"));
        Assert.DoesNotContain("SetView", Run("click btnBack", "show"));
    }

    [Fact]
    public void FreeCoinsFromEachScreenAddToBothCoinLabels()
    {
        Start();
        Assert.Contains("txt txtCoin " + GameData.freeCoins, Run("click btnFreeCoins", "show"));
        Expect(Run("click btnNext", "click btnGetFree", "show"), "txt txtPlayerCoin " + 2 * GameData.freeCoins, "txt txtCoin " + 2 * GameData.freeCoins);
        // Two Backs go from map select through car select to the menu. Its free-coins button gives
        // the third award and the Over screen's button gives the fourth.
        Run("click btnBack", "click btnBack", "click btnFreeCoins", Over, "click btnFreeCoins");
        Assert.Equal(4 * GameData.freeCoins, player.Coins);
    }
}
