/*
 * Main-menu view. Awake adds its presenter, and HandButton maps ten button names to ViewEvents
 * once the base class has declined the button. Names with no case send nothing but are still
 * reported as handled.
 */
using UnityEngine;

public class MenuView : ViewMono
{
    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<MenuViewPresenter>();
    }

    protected override bool HandButton(GameObject btn)
    {
        // A true from the base means the button was already dealt with, so no event is sent.
        if (base.HandButton(btn))
        {
            return true;
        }
        switch (btn.name)
        {
            case "btnNext":
                OnSendMessage(ViewEvent.Next, null);
                break;
            case "btnExit":
                OnSendMessage(ViewEvent.Exit, null);
                break;
            case "btnMoreGame":
                OnSendMessage(ViewEvent.MoreGame, null);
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
            case "btnFreeCoins":
                OnSendMessage(ViewEvent.FreeCoins, null);
                break;
            case "btnGame1":
                OnSendMessage(ViewEvent.Game1, null);
                break;
        }
        return true;
    }
}
