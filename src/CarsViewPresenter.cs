/*
 * Drives the car selection screen by reacting to view events. It changes the CarManager's current
 * car, its colour and its upgrade levels, charges coins and tickets through PlayerManager, and
 * pushes the results back into the CarsView. Showing a car fetches the PlayShare component from
 * the displayed car object and keeps it in playShare, which the colour handlers write to, so a car
 * must be shown before any colour event arrives. Failure and success messages go through the
 * TipView presenter. A daily sign-in reward is tracked in six time fields on the player, which are
 * stamped when a reward is claimed and compared against the clock.
 */
using UnityEngine;
using DG.Tweening;

public class CarsViewPresenter : ViewPresenterMono<CarsViewPresenter, CarsView>
{
    /// <summary>
    /// Component on the car object currently displayed; it is replaced on every ShowCar and is null
    /// until the first one.
    /// </summary>
    PlayShare playShare;
    public int carid = 0;
    protected override void InitPanel()
    {
        base.InitPanel();
    }
    public override void ShowPanel()
    {
        base.ShowPanel();
        GameMgr.Instance.GameState = GameState.CARSSELECT;
        ShowCurrCar();
        UpdateCoin();
        UpdateTickets();

        // Music starts only when no clip is loaded yet, so returning to this panel does not
        // restart a track that is already set.
        if (SoundManager.Instance != null && SoundManager.Instance.musicAudioCSource.clip == null)
        {
            SoundManager.Instance.PlayBGM("BGM0");
            SoundManager.Instance.BGMVolume = 1;
        }
        // MenuViewPresenter.ShowPanel reads this flag and, while it is false, opens this panel in
        // place of the menu.
        GameMgr.Instance.menuBack = true;
    }
    /// <summary>
    /// o carries the event payload: it must be a Color for ChangeColor and an int for Upgrade and
    /// Sign, or the casts throw.
    /// </summary>
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Back:
                // Back hides this panel before showing the menu, while Next shows the map panel
                // and its scene without hiding this one.
                HidePanel();
                ViewPresenterMono<MenuViewPresenter, MenuView>.Instance.ShowPanel();
                break;
            case ViewEvent.Next:
                ViewPresenterMono<MapViewPresenter, MapView>.Instance.ShowPanel();
                ViewPresenterMono<MapViewPresenter, MapView>.Instance.ShowScene();
                break;
            case ViewEvent.PreCar:
                ShowPreCar();
                break;
            case ViewEvent.NextCar:
                ShowNextCar();
                break;
            case ViewEvent.BuyCar:
                BuyCar();
                break;
            case ViewEvent.FreeCoins:
                GameManager.GetFreeCoint();
                break;
            case ViewEvent.ColorRest:
                ShowCarColor();
                break;
            case ViewEvent.ShowColor:
                ShowColorPanel();
                break;
            case ViewEvent.ChangeColor:
                // This only previews the colour, tinting the body and recording the pick in
                // currentColor. The car's stored colour changes only in ApplyColor, and ColorRest
                // reverts the preview.
                Color mcolor = (Color)o;
                playShare.bodyMaterial.SetColor("_DiffuseColor", mcolor);
                CarManager.Instance.currentColor = mcolor;
                break;
            case ViewEvent.ApplyColor:
                ApplyColor();
                break;
            case ViewEvent.Upgrade:
                Upgrade((int)o);
                break;
            case ViewEvent.Bonus:
                BonusStart();
                break;
            case ViewEvent.Rate:
                GameManager.RateGame();
                break;
            case ViewEvent.Share:
                GameManager.ShareOther();
                break;
            case ViewEvent.Rank:
                GameManager.ShowLeaderboardsRequested(PlayerManager.Instance.Level, 1);
                break;
            case ViewEvent.Level:
                GameManager.ShowAchievementsRequested(PlayerManager.Instance.Level);
                break;
            case ViewEvent.Set:
               ViewPresenterMono<SetViewPresenter, SetView>.Instance.ShowSeting();
                break;
            case ViewEvent.Game2:
                GameManager.OpenDownload("com.crazy.traffic.racing.game");
                break;
            case ViewEvent.Sign:
                GetSignAward((int)o);
                break;
        }
        // Runs after the switch, so the click plays for every event, including ones no case
        // handles.
        SoundManager.Instance.PlayAudio("click");
    }



    public void ShowCurrCar()
    {
        ShowCar(CarManager.Instance.currentCar.id, CarManager.Instance.currentCar);
        CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
    }

    void ShowNextCar()
    {
        // C# evaluates arguments left to right, so GetNextCar runs before currentCar is read for
        // the info argument.
        ShowCar(CarManager.Instance.GetNextCar().id, CarManager.Instance.currentCar);
        CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
    }

    void ShowPreCar()
    {
        ShowCar(CarManager.Instance.GetPreCar().id, CarManager.Instance.currentCar);
        CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
    }

    /// <summary>
    /// The view must swap in the new car object before its PlayShare is fetched, and playShare must
    /// be set before ShowCarColor writes to it.
    /// </summary>
    void ShowCar(int id, Car carInfo)
    {
        ViewComponent.ShowCar(id);
        playShare = ViewComponent.CurrCarObj.GetComponent<PlayShare>();
        ShowCarColor();
        ViewComponent.UpdateInfo(carInfo);
    }

    /// <summary>
    /// Paints the body with the car's stored colour and syncs currentColor to it, which drops any
    /// unapplied preview.
    /// </summary>
    public void ShowCarColor()
    {
        playShare.bodyMaterial.SetColor("_DiffuseColor", CarManager.Instance.currentCar.color);
        CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
    }

    public void UpdateCoin()
    {
        ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
    }

    public void UpdateTickets()
    {
        ViewComponent.UpdatePlayerTickets(PlayerManager.Instance.player.Tickets);
    }

    void UpdateCurrLock()
    {
        ViewComponent.Lock = CarManager.Instance.currentCar.Locked;
    }

    /// <summary>
    /// Unlocks the current car when the player has at least its price. With 1000 coins and a price
    /// of 800 the car unlocks and 200 coins remain; with a price of 1200 a tip shows and nothing
    /// changes. Coins are subtracted directly here, not through GetCoins.
    /// </summary>
    void BuyCar()
    {
        if (PlayerManager.Instance.player.Coins < CarManager.Instance.currentCar.price)
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("NOT Enough Coins");
            return;
        }
        CarManager.Instance.currentCar.Locked = false;
        UpdateCurrLock();
        PlayerManager.Instance.player.Coins -= CarManager.Instance.currentCar.price;
        UpdateCoin();
        ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Unlock Success");
    }




    void ShowColorPanel()
    {
        if(CarManager.Instance.currentCar.Locked)
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Locked");
        else
            ViewComponent.OnBtnShowColor();
    }

    /// <summary>
    /// i selects the stat: 0 is speed, 1 brake, 2 fuel and 3 acceleration; any other value does
    /// nothing.
    /// </summary>
    void Upgrade(int i)
    {
        switch (i)
        {
            case 0:
                UpSpeed();
                break;
            case 1:
                UpBrake();
                break;
            case 2:
                UpFuel();
                break;
            case 3:
                UpAcc();
                break;
        }
    }

    /// <summary>
    /// All four upgrade methods follow one pattern: refuse a locked car, stop at level 3, then
    /// charge the cost read from a GameData table at the current level. Levels 0 to 2 therefore use
    /// entries 0 to 2; going from level 1 to 2 costs maxspeed[1].
    /// </summary>
    void UpSpeed()
    {
        if (CarManager.Instance.currentCar.Locked)
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Locked");
            return;
        }
        if (CarManager.Instance.currentCar.SpeedLevel == 3)
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Highest Level");
            return;
        }
        // The level rises only when GetCoins returns true, after which the view redraws the stats
        // and the coin total that PlayerManager now holds.
        if (PlayerManager.Instance.GetCoins(GameData.maxspeed[CarManager.Instance.currentCar.SpeedLevel]))
        {
            CarManager.Instance.currentCar.SpeedLevel++;
            ViewComponent.UpdateInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Upgrade Success");
        }
        else
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("NOT Enough Coins");
        }
    }

    void UpBrake()
    {
        if (CarManager.Instance.currentCar.Locked)
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Locked");
            return;
        }
        if (CarManager.Instance.currentCar.BrakeLevel == 3)
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Highest Level");
            return;
        }
        if (PlayerManager.Instance.GetCoins(GameData.brake[CarManager.Instance.currentCar.BrakeLevel]))
        {
            CarManager.Instance.currentCar.BrakeLevel++;
            ViewComponent.UpdateInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Upgrade Success");
        }
        else
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("NOT Enough Coins");
        }
    }

    void UpFuel()
    {
        if (CarManager.Instance.currentCar.Locked)
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Locked");
            return;
        }
        if (CarManager.Instance.currentCar.FuelLevel == 3)
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Highest Level");
            return;
        }
        if (PlayerManager.Instance.GetCoins(GameData.fuel[CarManager.Instance.currentCar.FuelLevel]))
        {
            CarManager.Instance.currentCar.FuelLevel++;
            ViewComponent.UpdateInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Upgrade Success");
        }
        else
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("NOT Enough Coins");
        }
    }

    void UpAcc()
    {
        if (CarManager.Instance.currentCar.Locked)
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Locked");
            return;
        }
        if (CarManager.Instance.currentCar.AccLevel == 3)
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Highest Level");
            return;
        }
        if (PlayerManager.Instance.GetCoins(GameData.acc[CarManager.Instance.currentCar.AccLevel]))
        {
            CarManager.Instance.currentCar.AccLevel++;
            ViewComponent.UpdateInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Upgrade Success");
        }
        else
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("NOT Enough Coins");
        }
    }



    /// <summary>
    /// Makes the previewed colour permanent for a flat 500 coins. It is saved with
    /// PreviewLabs.PlayerPrefs under the car's name, then copied into the car's color so later
    /// resets keep it.
    /// </summary>
    public void ApplyColor()
    {
        if (PlayerManager.Instance.GetCoins(500))
        {
           
            PreviewLabs.PlayerPrefs.SetColor(CarManager.Instance.currentCar.name, CarManager.Instance.currentColor);
            UpdateCoin();
            CarManager.Instance.currentCar.color = CarManager.Instance.currentColor;
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Success");
            ViewComponent.OnBtnShowColor();
        }
        else
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("NOT Enough Coins");
        }
    }


    public void BonusStart()
    {
        // && calls GetTickets first, so it runs even when bonus.IsOK is false; IsOK is read only
        // after GetTickets returns true.
        if (PlayerManager.Instance.GetTickets(1)&& ViewComponent.bonus.IsOK)
        {
            ViewComponent.bonus.StartBonusGame();
            UpdateTickets();

        }
    }

    public void BonusBack()
    {
        if (PlayerManager.Instance.GetTickets(1) && ViewComponent.bonus.IsOK)
        {
        }
    }

    /// <summary>
    /// Stamps the current local time into six player fields. ShowSign rebuilds a DateTime from
    /// these fields, and CheckTime compares them with the clock.
    /// </summary>
    public void UpdateSignTime()
    {
        System.DateTime time = System.DateTime.Now;
        PlayerManager.Instance.player.Year = time.Year;
        PlayerManager.Instance.player.Month = time.Month;
        PlayerManager.Instance.player.Day = time.Day;
        PlayerManager.Instance.player.Hour = time.Hour;
        PlayerManager.Instance.player.Minute = time.Minute;
        PlayerManager.Instance.player.Second = time.Second;
    }

    /// <summary>
    /// day picks the reward: 0 gives 1 ticket, 1 to 3 add tickets plus 2000, 5000 or 7000 coins, 4
    /// to 6 give 2000, 5000 or 10000 coins, and other values give nothing. SignDay and the time
    /// stamp change for any day value.
    /// </summary>
    public void GetSignAward(int day)
    {
        
        PlayerManager.Instance.player.SignDay++;
        
        UpdateSignTime();
        // CheckTime runs right after the stamp, while year, month and day match the clock, so it
        // normally passes false.
        ViewComponent.ShowSign(PlayerManager.Instance.player.SignDay, CheckTime() , System.DateTime.Now);

        switch (day)
        {
            case 0:
                PlayerManager.Instance.AddTickets(1);
                break;
            case 1:
                PlayerManager.Instance.AddTickets(1);
                PlayerManager.Instance.AddCoins(2000);
                ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.UpdateCoin();
                break;
            case 2:
                PlayerManager.Instance.AddTickets(1);
                PlayerManager.Instance.AddCoins(5000);
                ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.UpdateCoin();
                break;
            case 3:
                PlayerManager.Instance.AddTickets(2);
                PlayerManager.Instance.AddCoins(7000);
                ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.UpdateCoin();
                break;
            case 4:

                PlayerManager.Instance.AddCoins(2000);
                ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.UpdateCoin();
                break;
            case 5:

                PlayerManager.Instance.AddCoins(5000);
                ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.UpdateCoin();
                break;
            case 6:

                PlayerManager.Instance.AddCoins(10000);
                ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.UpdateCoin();
                break;
        }
        // Tickets are redrawn for every day value, but coins only in the cases that add them.
        UpdateTickets();
    }

    public void ShowSign()
    {
        GameMgr.Instance.isShowSign = true;
        // The stored fields must form a valid date, or the DateTime constructor throws
        // ArgumentOutOfRangeException, for example while Year is 0.
        System.DateTime time = new System.DateTime(PlayerManager.Instance.player.Year,
            PlayerManager.Instance.player.Month, 
            PlayerManager.Instance.player.Day, 
            PlayerManager.Instance.player.Hour,
            PlayerManager.Instance.player.Minute,
            PlayerManager.Instance.player.Second);
        ViewComponent.ShowSign(PlayerManager.Instance.player.SignDay, CheckTime(), time);
        // The coroutine runs on this MonoBehaviour, so it stops if this object is deactivated or
        // destroyed.
        StartCoroutine(ViewComponent.UpdateSignTime());
    }
    /// <summary>
    /// A later year or a later month alone returns true. A later day also needs the clock time to
    /// pass the stored one, compared by hour, then minute, then second. For example, with a stored
    /// time of day 5 at 20:10:00 and a current day of 6, 21:00 gives 4 + 21 = 25, which is true;
    /// 19:59 gives 23, which is false; and any minute within hour 20 gives exactly 24, so minutes
    /// and then seconds decide.
    /// </summary>
    public bool CheckTime()
    {
        System.DateTime time = System.DateTime.Now;
        if (time.Year > PlayerManager.Instance.player.Year)
        {
            return true;
        }
        else if (time.Month > PlayerManager.Instance.player.Month)
        {
            return true;
        }
        else if (time.Day > PlayerManager.Instance.player.Day)
        {
            // h1 + h2 equals 24 plus the hour difference, so it exceeds 24 exactly when the
            // current hour is later than the stored one.
            int h1 = 24 - PlayerManager.Instance.player.Hour;
            int h2 = time.Hour;
            if (h1 + h2 > 24)
            {
                return true;
            }
            else if(h1+h2 ==24)
            {
                if(time.Minute > PlayerManager.Instance.player.Minute)
                {
                    return true;
                }
                else if (time.Minute == PlayerManager.Instance.player.Minute)
                {
                    if(time.Second > PlayerManager.Instance.player.Second)
                    { return true; }
                }
            }

        }

        return false;
        

    }
}
