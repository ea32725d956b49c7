/*
 * A panel of five buttons. ShareView turns a click on btnShare, btnGame1, btnGame2, btnExit or
 * btnBack into the matching ViewEvent, and ShareViewPresenter acts on that event. The view adds
 * the presenter to its own object in Awake. The presenter reads imgMore from the view's image
 * lookup: ShowPanelAndMore shows it and the plain ShowPanel hides it. Exit quits the application,
 * and Back only hides the panel.
 */
using UnityEngine;

public class ShareView : ViewMono
{
    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<ShareViewPresenter>();
    }

    protected override bool HandButton(GameObject btn)
    {
        // ViewMono's HandButton always returns false, so every name reaches the switch. A name the
        // switch doesn't list sends nothing but still counts as handled.
        if (base.HandButton(btn))
        {
            return true;
        }
        switch (btn.name)
        {
            case "btnShare":
                OnSendMessage(ViewEvent.Share, null);
                break;
            case "btnGame1":
                OnSendMessage(ViewEvent.Game1, null);
                break;
            case "btnGame2":
                OnSendMessage(ViewEvent.Game2, null);
                break;
            case "btnExit":
                OnSendMessage(ViewEvent.Exit, null);
                break;
            case "btnBack":
                OnSendMessage(ViewEvent.Back, null);
                break;
        }
        return true;
    }
}

/// <summary>
/// The share panel, shown on exit and, with imgMore and its two game links, by More Games.
/// </summary>
public class ShareViewPresenter : ViewPresenterMono<ShareViewPresenter, ShareView>
{
    public override void ShowPanel()
    {
        base.ShowPanel();
        ViewComponent.ImgDict["imgMore"].gameObject.SetActive(false);
    }

    public void ShowPanelAndMore()
    {
        // This calls the base ShowPanel, not this class's override, which would hide imgMore
        // again.
        base.ShowPanel();
        ViewComponent.ImgDict["imgMore"].gameObject.SetActive(true);
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Share:
                GameManager.ShareOther();
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload(AdsIds.game1);
                break;
            case ViewEvent.Game2:
                GameManager.OpenDownload(AdsIds.game2);
                break;
            case ViewEvent.Exit:
                Application.Quit();
                break;
            case ViewEvent.Back:
                HidePanel();
                break;
        }
    }
}
