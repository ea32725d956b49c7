/*
 * Drives the map select screen, reached from car select by btnNext, through the same Run commands
 * as the other scene tests plus tap and drag. UnlockMaps and the player's coins set the state the
 * screen reads.
 */
using Xunit;

public class MapTests : SceneTest
{
    [Fact]
    public void MapSelectShowsTheLocksAndPreselectsTheHighestUnlockedMap()
    {
        UnlockMaps(3);
        player.Coins = 700;
        Start();
        // With three maps unlocked, maps 0 and 1 show ok, map 2 is current and map 3 is locked.
        // The ID label counts from 1, so index 2 shows 3.
        Expect(Run("click btnNext", "show"), "img 0 ok", "img 1 ok", "img 2 currentMap", "img 3 locked", "img imgGameTypeMiss",
            "txt txtMiss OverTake <color=#28ff00ff>10</color> Cars In <color=#28ff00ff>60</color> Seconds", "txt txtMapID 3",
            "txt txtAward 1000", "txt txtScene Coast", "txt txtWeather Sunny", "txt txtType One Way", "txt txtPlayerCoin 700");
    }

    [Fact]
    public void MapSelectFallsBackToTheFirstMapWhenNoneIsUnlocked()
    {
        UnlockMaps(0);
        Start();
        Expect(Run("click btnNext", "show"), "img 0 currentMap", "txt txtMapID 1");
    }

    [Fact]
    public void TappingALevelShowsItsMapAndALockedOneShutsPlay()
    {
        Start();
        Expect(Run("click btnNext", "tap 1", "show"), "txt txtMapID 2", "img imgGameTypeDistance", "txt txtWeather Rain", "btn btnPlay shut");
        Expect(Run("tap 0", "show"), "txt txtMapID 1", "btn btnPlay");
    }

    [Fact]
    public void DraggingMovesTheMapWithinItsLimits()
    {
        Start();
        // The drag adds up and is clamped on each axis to 60 and 40. So 30,20 plus 100,100 stops
        // at 60,40, and adding -500,-500 to that stops at -60,-40.
        Assert.Contains("imgMaps at (30.0, 20.0, 0.0)", Run("click btnNext", "drag 30 20"));
        Assert.Contains("imgMaps at (60.0, 40.0, 0.0)", Run("drag 100 100"));
        Assert.Contains("imgMaps at (-60.0, -40.0, 0.0)", Run("drag -500 -500"));
    }

    [Fact]
    public void PlayShowsTheAdThenLoadsTheMapsScene()
    {
        Start();
        string[] played = Run("click btnNext", "click btnPlay");
        Assert.Contains("Advertisement.Show", played);
        Assert.DoesNotContain("LoadScene Play00", played);
        Assert.Contains("LoadScene Play00", Run("wait 0.2"));
    }

    [Fact]
    public void BackReturnsToCarSelectWithTheModels()
    {
        Start();
        string[] back = Run("click btnNext", "click btnBack", "show");
        Assert.DoesNotContain("MapView", back);
        Assert.Contains(back, line => line.StartsWith("car car0"));
    }
}
