/*
 * Checks the car select screen and its sign-in and bonus panels end to end. Each test sets car and
 * player fields, calls Start, then feeds Run text commands such as a button click, a wait of some
 * seconds or show, and matches the lines Run returns. The fields roadster and coupe are the first
 * two entries of CarManager's list, taken when the test object is built, and tests change them
 * before Start. Reflection on Car and GameData lets one theory cover the four upgrade kinds.
 */
using System;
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
        // One click from the first car lands on the coupe, which is set locked at speed level 2.
        // So the lock image and buy button show along with its price.
        Expect(Run("click btnNextCar", "show"), "txt txtCarName Coupe", "txt txtPrice 5000", "txt txtSpeed 2", "img imgLock", "btn btnBuy");
        // Two backward clicks go from index 1 to index 0 and then wrap to the last model. The
        // expected car3 line, red as painted above, puts that last model at index 3.
        Expect(Run("click btnPreCar", "click btnPreCar", "show"), "txt txtCarName Supercar", "car car3 RGBA(1.000, 0.000, 0.000, 1.000)");
    }

    [Fact]
    public void BuyUnlocksTheCarForItsPriceOrOnlyTipsWhenCoinsAreShort()
    {
        // 6000 coins less the coupe's 5000 price leaves the 1000 the label shows. The third car,
        // also locked, is expected to cost more than that, so the second buy only tips.
        player.Coins = 6000;
        coupe.Locked = true;
        CarManager.Instance.carList[2].Locked = true;
        Start();
        string[] bought = Run("click btnNextCar", "click btnBuy", "show");
        Expect(bought, "txt txtTip Unlock Success", "txt txtCoin 1000");
        Assert.DoesNotContain("img imgLock", bought);
        Expect(Run("click btnNextCar", "click btnBuy", "show"), "txt txtTip NOT Enough Coins", "txt txtCoin 1000", "img imgLock");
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
        // A locked car gets the Locked tip with the player's starting coins, before level or price
        // is considered.
        Assert.Contains("txt txtTip Locked", Run("click btnNextCar", "click " + button, "show"));
        Run("click btnPreCar");
        // Level 3 is expected to be the top. The property name comes from the theory row.
        typeof(Car).GetProperty(level).SetValue(roadster, 3);
        Assert.Contains("txt txtTip Highest Level", Run("click " + button, "show"));
        typeof(Car).GetProperty(level).SetValue(roadster, 1);
        Assert.Contains("txt txtTip NOT Enough Coins", Run("click " + button, "show"));
        player.Coins = 10000;
        // The price is the row's GameData int array at index 1, the level before the upgrade. The
        // label shows 10000 minus that entry, and the level then reads 2.
        Expect(Run("click " + button, "show"), "txt txtTip Upgrade Success",
            "txt txtCoin " + (10000 - ((int[])typeof(GameData).GetField(prices).GetValue(null))[1]));
        Assert.Equal(2, typeof(Car).GetProperty(level).GetValue(roadster));
    }

    [Fact]
    public void PaintPreviewsResetsAndAppliesForFiveHundredCoins()
    {
        // btnPaint1 is expected to paint car0 blue. The labels are Color.ToString output with
        // three decimals.
        const string blue = "car car0 RGBA(0.000, 0.000, 1.000, 1.000)";
        // 600 coins pays for one 500-coin paint and leaves 100, which is too few for a second.
        player.Coins = 600;
        coupe.Locked = true;
        roadster.color = Color.white;
        Start();
        Assert.Contains("txt txtTip Locked", Run("click btnNextCar", "click btnShowColor", "show"));
        Assert.Contains(blue, Run("click btnPreCar", "click btnShowColor", "click btnPaint1", "show"));
        // Reset returns the preview to the car's stored white before anything is bought.
        Assert.Contains("car car0 RGBA(1.000, 1.000, 1.000, 1.000)", Run("click btnColorRest", "show"));
        string[] applied = Run("click btnPaint1", "click btnApplyColor", "show");
        Expect(applied, "txt txtTip Success", "txt txtCoin 100", blue);
        Assert.DoesNotContain("img imgColor", applied);
        // The second paint fails with only 100 coins. The reset after it returns to blue, which
        // shows that the first paint was stored.
        Expect(Run("click btnShowColor", "click btnPaint0", "click btnApplyColor", "click btnColorRest", "show"), "txt txtTip NOT Enough Coins", blue);
    }

    [Fact]
    public void BonusTakesATicketAndAddsAPrizeTwoSecondsLater()
    {
        player.Tickets = 1;
        Start();
        // The ticket is spent at once, but the coin label still reads 0 because the prize comes
        // only after the two-second wait.
        Expect(Run("click btnBonus", "show"), "txt txtTickets 0", "txt txtCoin 0");
        string[] won = Run("wait 2", "show");
        int prize = player.Coins;
        Assert.True(prize > 0);
        Expect(won, "txt txtCoin " + prize, "txt txtTip +" + prize + " Coins");
        // With no tickets left, a second click adds nothing.
        Run("click btnBonus", "wait 2");
        Assert.Equal(prize, player.Coins);
    }

    [Fact]
    public void SignInGivesTheDaysRewardAndShutsUntilTomorrow()
    {
        // A last sign-in on January 1 of year 1 lies before any real date, so day 0 is open.
        SignedAt(new DateTime(1, 1, 1), 0);
        Start();
        Assert.Contains("btn btnSign0", Run("show"));
        string[] signed = Run("click btnSign0", "wait 1", "show");
        Assert.Equal(1, player.Tickets);
        // After signing, the day just taken and the next day are both shut. After the one-second
        // wait, the countdown reads just under 24 hours.
        Expect(signed, "img imgSigned0", "btn btnSign0 shut", "btn btnSign1 shut");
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
        // Each row starts from sign day 0 and calls GetSignAward directly with the day index.
        // Every row expects SignDay to become 1. Day 3 pays two tickets and 7000 coins, and day 7
        // is expected to pay nothing.
        player.SignDay = 0;
        Start();
        ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.GetSignAward(day);
        Assert.Equal(new[] { 1, tickets, coins }, new[] { player.SignDay, player.Tickets, player.Coins });
    }

    // Signed in before today: the next sign-in opens on a later year or month, or on the next day
    // once the stored time of day has passed.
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
        SignedAt(signed, 1);
        Start();
        // Since && binds tighter than ||, sign-in opens when the stored year or month is earlier,
        // or when the stored day is earlier and a full day has passed since the stored time. For
        // the row one day back at 23:00:00, it opens only after 23:00 today. The row for today at
        // midnight stays shut.
        bool open = signed.Year < now.Year || signed.Month < now.Month || signed.Day < now.Day && now > signed.AddDays(1);
        Assert.Contains("btn btnSign1" + (open ? "" : " shut"), Run("show"));
    }

    [Fact]
    public void NextOpensMapSelectAndHidesTheCarModels()
    {
        Start();
        // Next switches to MapView, and the car model lines are expected to disappear.
        string[] map = Run("click btnNext", "show");
        Assert.Contains("MapView", map);
        Assert.DoesNotContain(map, line => line.StartsWith("car "));
    }

    /// <summary>
    /// Stores the given date and time of day as the last sign-in, field by field. signDay picks
    /// which day's button comes next.
    /// </summary>
    void SignedAt(DateTime time, int signDay)
    {
        player.SignDay = signDay;
        player.Year = time.Year;
        player.Month = time.Month;
        player.Day = time.Day;
        player.Hour = time.Hour;
        player.Minute = time.Minute;
        player.Second = time.Second;
    }
}
