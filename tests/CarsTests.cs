using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CarsTests : SceneTest
{
    Car roadster = CarManager.Instance.carList[0];
    Car coupe = CarManager.Instance.carList[1];

    [Fact]
    public void NextAndPreviousCarShowEachModelWrappingRound()
    {
        coupe.Locked = true;
        coupe.SpeedLevel = 2;
        CarManager.Instance.carList[3].color = new Color(1, 0, 0, 1);
        Start();
        string[] next = Run("click btnNextCar", "show");
        Assert.Contains("txt txtCarName Coupe", next);
        Assert.Contains("txt txtPrice 5000", next);
        Assert.Contains("txt txtSpeed 2", next);
        Assert.Contains("img imgLock", next);
        Assert.Contains("btn btnBuy", next);
        string[] wrapped = Run("click btnPreCar", "click btnPreCar", "show");
        Assert.Contains("txt txtCarName Supercar", wrapped);
        Assert.Contains("car car3 RGBA(1.000, 0.000, 0.000, 1.000)", wrapped);
    }

    [Fact]
    public void BuyUnlocksTheCarForItsPriceOrOnlyTipsWhenCoinsAreShort()
    {
        player.Coins = 6000;
        coupe.Locked = true;
        CarManager.Instance.carList[2].Locked = true;
        Start();
        string[] bought = Run("click btnNextCar", "click btnBuy", "show");
        Assert.Contains("txt txtTip Unlock Success", bought);
        Assert.Contains("txt txtCoin 1000", bought);
        Assert.DoesNotContain("img imgLock", bought);
        string[] refused = Run("click btnNextCar", "click btnBuy", "show");
        Assert.Contains("txt txtTip NOT Enough Coins", refused);
        Assert.Contains("txt txtCoin 1000", refused);
        Assert.Contains("img imgLock", refused);
    }

    [Theory]
    [InlineData("btnUpSpeed", "SpeedLevel", "maxspeed")]
    [InlineData("btnUpBrake", "BrakeLevel", "brake")]
    [InlineData("btnUpFuel", "FuelLevel", "fuel")]
    [InlineData("btnUpAcc", "AccLevel", "acc")]
    public void UpgradeIsRefusedWhenLockedAtTheTopOrShortElseItTakesThePrice(string button, string level, string prices)
    {
        coupe.Locked = true;
        Start();
        Assert.Contains("txt txtTip Locked", Run("click btnNextCar", "click " + button, "show"));
        Run("click btnPreCar");
        typeof(Car).GetProperty(level).SetValue(roadster, 3);
        Assert.Contains("txt txtTip Highest Level", Run("click " + button, "show"));
        typeof(Car).GetProperty(level).SetValue(roadster, 1);
        Assert.Contains("txt txtTip NOT Enough Coins", Run("click " + button, "show"));
        Assert.Equal(1, typeof(Car).GetProperty(level).GetValue(roadster));
        player.Coins = 10000;
        string[] upgraded = Run("click " + button, "show");
        Assert.Contains("txt txtTip Upgrade Success", upgraded);
        Assert.Contains("txt txtCoin " + (10000 - ((int[])typeof(GameData).GetField(prices).GetValue(null))[1]), upgraded);
        Assert.Equal(2, typeof(Car).GetProperty(level).GetValue(roadster));
    }

    [Fact]
    public void CoinsAndTicketsAreTakenOnlyWhenThereAreEnough()
    {
        player.Coins = 100;
        player.Tickets = 1;
        Assert.False(PlayerManager.Instance.GetCoins(101));
        Assert.Equal(100, player.Coins);
        Assert.True(PlayerManager.Instance.GetCoins(100));
        Assert.Equal(0, player.Coins);
        Assert.False(PlayerManager.Instance.GetTickets(2));
        Assert.Equal(1, player.Tickets);
    }

    [Fact]
    public void PaintPreviewsResetsAndAppliesForFiveHundredCoins()
    {
        player.Coins = 600;
        coupe.Locked = true;
        roadster.color = Color.white;
        Start();
        Assert.Contains("txt txtTip Locked", Run("click btnNextCar", "click btnShowColor", "show"));
        Assert.Contains("car car0 RGBA(0.000, 0.000, 1.000, 1.000)", Run("click btnPreCar", "click btnShowColor", "click btnPaint1", "show"));
        Assert.Contains("car car0 RGBA(1.000, 1.000, 1.000, 1.000)", Run("click btnColorRest", "show"));
        string[] applied = Run("click btnPaint1", "click btnApplyColor", "show");
        Assert.Contains("txt txtTip Success", applied);
        Assert.Contains("txt txtCoin 100", applied);
        Assert.DoesNotContain("img imgColor", applied);
        Assert.Contains("car car0 RGBA(0.000, 0.000, 1.000, 1.000)", applied);
        string[] refused = Run("click btnShowColor", "click btnPaint0", "click btnApplyColor", "click btnColorRest", "show");
        Assert.Contains("txt txtTip NOT Enough Coins", refused);
        Assert.Contains("car car0 RGBA(0.000, 0.000, 1.000, 1.000)", refused);
    }

    [Fact]
    public void BonusTakesATicketAndAddsAPrizeTwoSecondsLater()
    {
        player.Tickets = 1;
        Start();
        string[] spinning = Run("click btnBonus", "show");
        Assert.Contains("txt txtTickets 0", spinning);
        Assert.Contains("txt txtCoin 0", spinning);
        string[] won = Run("wait 2", "show");
        int prize = player.Coins;
        Assert.True(prize > 0);
        Assert.Contains("txt txtCoin " + prize, won);
        Assert.Contains("txt txtTip +" + prize + " Coins", won);
        Run("click btnBonus", "wait 2");
        Assert.Equal(prize, player.Coins);
    }

    [Fact]
    public void SignInGivesTheDaysRewardAndShutsUntilTomorrow()
    {
        player.SignDay = 0;
        SignedAt(new DateTime(1, 1, 1));
        Start();
        Assert.Contains("btn btnSign0", Run("show"));
        string[] signed = Run("click btnSign0", "wait 1", "show");
        Assert.Equal(1, player.Tickets);
        Assert.Contains("img imgSigned0", signed);
        Assert.Contains("btn btnSign0 shut", signed);
        Assert.Contains("btn btnSign1 shut", signed);
        Assert.Contains(signed, line => line.StartsWith("txt txtSignTime 23:59:5"));
    }

    [Theory]
    [InlineData(0, 1, 0)]
    [InlineData(1, 1, 2000)]
    [InlineData(2, 1, 5000)]
    [InlineData(3, 2, 7000)]
    [InlineData(4, 0, 2000)]
    [InlineData(5, 0, 5000)]
    [InlineData(6, 0, 10000)]
    [InlineData(7, 0, 0)]
    public void SignInRewardsFollowTheWeeksTable(int day, int tickets, int coins)
    {
        player.SignDay = 0;
        Start();
        ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.GetSignAward(day);
        Assert.Equal(1, player.SignDay);
        Assert.Equal(tickets, player.Tickets);
        Assert.Equal(coins, player.Coins);
    }

    // Signed in on a day before, at the time given: the next sign-in opens on a later year or month,
    // or on the next day once the stored time of day has passed.
    [Theory]
    [InlineData(1, 0, 0, 12, 0, 0)]
    [InlineData(0, 1, 0, 12, 0, 0)]
    [InlineData(0, 0, 1, 0, 59, 59)]
    [InlineData(0, 0, 1, 23, 0, 0)]
    [InlineData(0, 0, 0, 0, 0, 0)]
    public void NextSignInOpensOnALaterDateOnceTheStoredTimeOfDayHasPassed(int years, int months, int days, int hour, int minute, int second)
    {
        DateTime now = DateTime.Now;
        DateTime signed = now.Date.AddYears(-years).AddMonths(-months).AddDays(-days).Add(new TimeSpan(hour, minute, second));
        player.SignDay = 1;
        SignedAt(signed);
        Start();
        bool open = signed.Year < now.Year || signed.Month < now.Month || signed.Day < now.Day && now > signed.AddDays(1);
        Assert.Contains("btn btnSign1" + (open ? "" : " shut"), Run("show"));
    }

    [Fact]
    public void NextOpensMapSelectAndHidesTheCarModels()
    {
        Start();
        string[] map = Run("click btnNext", "show");
        Assert.Contains("MapView", map);
        Assert.DoesNotContain(map, line => line.StartsWith("car "));
    }
}
