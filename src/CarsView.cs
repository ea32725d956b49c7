/*
 * Car-select view. Awake adds its presenter, and HandButton turns button names into ViewEvents
 * sent with OnSendMessage. The presenter calls back into methods that show one model, fill the
 * stats and lock state, set the coin and ticket counts, toggle the paint picker and open the
 * weekly sign-in. The sign-in opens on its own when the panel shows while GameMgr.isShowSign is
 * false. UpdateSignTime refreshes the countdown every second from the time ShowSign stored.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CarsView : ViewMono
{
    // The car models, indexed by Car.id.
    public GameObject[] cars;
    public Bonus bonus;
    [HideInInspector]
    public GameObject CurrCarObj;
    // The last sign-in; the next one opens 24 h later.
    System.DateTime signTime;

    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<CarsViewPresenter>();
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
        // Asks the presenter to show the sign-in panel only while the run has not yet shown it.
        if (!GameMgr.Instance.isShowSign)
            ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.ShowSign();
    }

    protected override bool HandButton(GameObject btn)
    {
        // The base class may take the button first; the name switch runs only when it returns
        // false.
        if (base.HandButton(btn))
        {
            return true;
        }
        switch (btn.name)
        {
            case "btnBack":
                OnSendMessage(ViewEvent.Back, null);
                break;
            case "btnNext":
                OnSendMessage(ViewEvent.Next, null);
                break;
            case "btnPreCar":
                OnSendMessage(ViewEvent.PreCar, null);
                break;
            case "btnNextCar":
                OnSendMessage(ViewEvent.NextCar, null);
                break;
            case "btnBuy":
                OnSendMessage(ViewEvent.BuyCar, null);
                break;
            case "btnFreeCoins":
                OnSendMessage(ViewEvent.FreeCoins, null);
                break;
            case "btnShowColor":
                OnSendMessage(ViewEvent.ShowColor, null);
                break;
            case "btnPaint0":
            case "btnPaint1":
            case "btnPaint2":
            case "btnPaint3":
                // The colour comes from the swatch's own Image, so the palette lives in the scene
                // objects.
                OnSendMessage(ViewEvent.ChangeColor, btn.GetComponent<Image>().color);
                break;
            case "btnColorRest":
                OnSendMessage(ViewEvent.ColorRest, null);
                break;
            case "btnApplyColor":
                OnSendMessage(ViewEvent.ApplyColor, null);
                break;
            case "btnUpSpeed":
                // The payload picks the stat: 0 speed, 1 brake, 2 fuel, 3 acceleration.
                OnSendMessage(ViewEvent.Upgrade, 0);
                break;
            case "btnUpBrake":
                OnSendMessage(ViewEvent.Upgrade, 1);
                break;
            case "btnUpFuel":
                OnSendMessage(ViewEvent.Upgrade, 2);
                break;
            case "btnUpAcc":
                OnSendMessage(ViewEvent.Upgrade, 3);
                break;
            case "btnBonus":
                OnSendMessage(ViewEvent.Bonus, null);
                break;
            case "btnRate":
                OnSendMessage(ViewEvent.Rate, null);
                break;
            case "btnShare":
                OnSendMessage(ViewEvent.Share, null);
                break;
            case "btnRank":
                OnSendMessage(ViewEvent.Rank, null);
                break;
            case "btnLevel":
                OnSendMessage(ViewEvent.Level, null);
                break;
            case "btnSet":
                OnSendMessage(ViewEvent.Set, null);
                break;
            case "btnGame2":
                OnSendMessage(ViewEvent.Game2, null);
                break;
            case "btnCloseSign":
                // Closing the sign-in needs no presenter, so it is done here without an event.
                ImgDict["imgSign"].gameObject.SetActive(false);
                break;
            default:
                // btnSign0 .. btnSign6: the day's reward index.
                if (btn.name.StartsWith("btnSign"))
                    OnSendMessage(ViewEvent.Sign, int.Parse(btn.name.Substring("btnSign".Length)));
                break;
        }
        // Returns true even for names no case matches, so every button counts as handled.
        return true;
    }

    /// <summary>
    /// Shows only the model whose index is id.
    /// </summary>
    public void ShowCar(int id)
    {
        // Hides every model except cars[id]. An id outside 0 to Length - 1 hides them all, then
        // throws when indexing cars[id].
        for (int i = 0; i < cars.Length; i++)
            cars[i].SetActive(i == id);
        CurrCarObj = cars[id];
    }

    public void UpdateInfo(Car car)
    {
        TextDict["txtCarName"].text = car.name;
        TextDict["txtPrice"].text = car.price.ToString();
        TextDict["txtSpeed"].text = car.SpeedLevel.ToString();
        TextDict["txtBrake"].text = car.BrakeLevel.ToString();
        TextDict["txtFuel"].text = car.FuelLevel.ToString();
        TextDict["txtAcc"].text = car.AccLevel.ToString();
        // Lock has only a setter; UpdateInfo drives it from the saved Locked value.
        Lock = car.Locked;
    }

    /// <summary>
    /// A locked car shows the lock and the buy button.
    /// </summary>
    public bool Lock
    {
        set
        {
            ImgDict["imgLock"].gameObject.SetActive(value);
            ButtonDict["btnBuy"].gameObject.SetActive(value);
        }
    }

    public void UpdatePlayerCoin(int coins)
    {
        TextDict["txtCoin"].text = coins.ToString();
    }

    public void UpdatePlayerTickets(int tickets)
    {
        TextDict["txtTickets"].text = tickets.ToString();
    }

    public void OnBtnShowColor()
    {
        GameObject imgColor = ImgDict["imgColor"].gameObject;
        // Each call flips the picker, based on its own active flag.
        imgColor.SetActive(!imgColor.activeSelf);
    }

    /// <summary>
    /// Marks the days of this week signed before signDay and opens that day's button when canSign.
    /// time is the last sign-in, which UpdateSignTime counts down from.
    /// </summary>
    public void ShowSign(int signDay, bool canSign, System.DateTime time)
    {
        signTime = time;
        ImgDict["imgSign"].gameObject.SetActive(true);
        for (int i = 0; i < 7; i++)
        {
            // Uses signDay modulo 7. For signDay 9, the index is 2: days 0 and 1 are marked, and
            // only btnSign2 is interactable when canSign. At signDay 7 the week wraps and no day
            // is marked.
            ImgDict["imgSigned" + i].gameObject.SetActive(i < signDay % 7);
            ButtonDict["btnSign" + i].interactable = canSign && i == signDay % 7;
        }
    }

    public IEnumerator UpdateSignTime()
    {
        while (true)
        {
            // Time left is 24 h after signTime minus now, floored at zero. Signed at 10:00 with
            // the time now 15:30, it shows 18:30:00. The default time of 1/1/1 shows 00:00:00.
            System.TimeSpan left = signTime.AddHours(24) - System.DateTime.Now;
            if (left < System.TimeSpan.Zero)
                left = System.TimeSpan.Zero;
            TextDict["txtSignTime"].text = left.ToString(@"hh\:mm\:ss");
            // The loop has no exit; it runs until the coroutine is stopped or its object is
            // disabled or destroyed.
            yield return new WaitForSeconds(1);
        }
    }
}
