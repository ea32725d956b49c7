using UnityEngine;
using Xunit;

public class MapTests : SceneTest
{
    [Fact]
    public void MapSelectShowsTheLocksAndPreselectsTheHighestUnlockedMap()
    {
        UnlockMaps(3);
        player.Coins = 700;
        Start();
        string[] shown = Run("click btnNext", "show");
        Assert.Contains("img 0 ok", shown);
        Assert.Contains("img 1 ok", shown);
        Assert.Contains("img 2 currentMap", shown);
        Assert.Contains("img 3 locked", shown);
        Assert.Contains("img imgGameTypeMiss", shown);
        Assert.Contains("txt txtMiss OverTake <color=#28ff00ff>10</color> Cars In <color=#28ff00ff>60</color> Seconds", shown);
        Assert.Contains("txt txtMapID 3", shown);
        Assert.Contains("txt txtAward 1000", shown);
        Assert.Contains("txt txtScene Coast", shown);
        Assert.Contains("txt txtWeather Sunny", shown);
        Assert.Contains("txt txtType One Way", shown);
        Assert.Contains("txt txtPlayerCoin 700", shown);
    }

    [Fact]
    public void MapSelectFallsBackToTheFirstMapWhenNoneIsUnlocked()
    {
        UnlockMaps(0);
        Start();
        string[] shown = Run("click btnNext", "show");
        Assert.Contains("img 0 currentMap", shown);
        Assert.Contains("txt txtMapID 1", shown);
    }

    [Fact]
    public void TappingALevelShowsItsMapAndALockedOneShutsPlay()
    {
        Start();
        string[] locked = Run("click btnNext", "tap 1", "show");
        Assert.Contains("txt txtMapID 2", locked);
        Assert.Contains("img imgGameTypeDistance", locked);
        Assert.Contains("txt txtWeather Rain", locked);
        Assert.Contains("btn btnPlay shut", locked);
        string[] open = Run("tap 0", "show");
        Assert.Contains("txt txtMapID 1", open);
        Assert.Contains("btn btnPlay", open);
    }

    [Fact]
    public void DraggingMovesTheMapWithinItsLimits()
    {
        Start();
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
        Assert.Contains("CarsView", back);
        Assert.Contains(back, line => line.StartsWith("car car0"));
    }
}
