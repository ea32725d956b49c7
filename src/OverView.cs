/*
 * Race-end panel view. Awake adds its presenter, and HandButton turns the eight buttons into
 * ViewEvents. UpdateOverInfo writes the nine results into their labels, and Show opens the panel
 * and picks the result images. Host's "over" command calls UpdateOverInfo before Show, the order
 * this file's two methods are meant to take, since Show does not touch the labels.
 */
using UnityEngine;

public class OverView : ViewMono
{
    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<OverViewPresenter>();
    }

    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
        {
            return true;
        }
        switch (btn.name)
        {
            case "btnNext":
                OnSendMessage(ViewEvent.Next, null);
                break;
            case "btnRestart":
                OnSendMessage(ViewEvent.Restart, null);
                break;
            case "btnFreeCoins":
                OnSendMessage(ViewEvent.FreeCoins, null);
                break;
            case "btnRank":
                OnSendMessage(ViewEvent.Rank, null);
                break;
            case "btnAchievement":
                OnSendMessage(ViewEvent.Achievement, null);
                break;
            case "btnGame1":
                OnSendMessage(ViewEvent.Game1, null);
                break;
            case "btnRate":
                OnSendMessage(ViewEvent.Rate, null);
                break;
            case "btnShare":
                OnSendMessage(ViewEvent.Share, null);
                break;
        }
        return true;
    }

    public void UpdateOverInfo(int score, int coins, float dis, float miss, float highSpeed, int missCoins, int disCoins, int highSpeedCoins, int awardCoins)
    {
        TextDict["txtScore"].text = score.ToString();
        TextDict["txtCoins"].text = coins.ToString();
        // Floats use default formatting, so 5.5 shows "5.5" and 88 shows "88".
        TextDict["txtDis"].text = dis.ToString();
        TextDict["txtMiss"].text = miss.ToString();
        TextDict["txtHighSpeed"].text = highSpeed.ToString();
        TextDict["txtMissCoins"].text = missCoins.ToString();
        TextDict["txtDisCoins"].text = disCoins.ToString();
        TextDict["txtHighSpeedCoins"].text = highSpeedCoins.ToString();
        TextDict["txtAwardCoins"].text = awardCoins.ToString();
    }

    public void Show(bool isWin, bool isTimeOver)
    {
        ShowPanel();
        // Win and lose images are exclusive. Time-over is independent, so a timed-out loss shows
        // both imgLose and imgTimeOver.
        ImgDict["imgWin"].gameObject.SetActive(isWin);
        ImgDict["imgLose"].gameObject.SetActive(!isWin);
        ImgDict["imgTimeOver"].gameObject.SetActive(isTimeOver);
    }
}
