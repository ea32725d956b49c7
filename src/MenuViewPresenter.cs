/*
 * Presents the main menu and routes its buttons to GameManager services and to the car, share and
 * settings panels. The menu itself is shown only after the car screen has been visited once.
 */
using UnityEngine;

public class MenuViewPresenter : ViewPresenterMono<MenuViewPresenter, MenuView>
{

    protected override void InitPanel()
    {
        base.InitPanel();
        GameMgr.Instance.GameState = GameState.HOME;
        ShowPanel();
    }
	public override void ShowPanel()
	{
        // menuBack stays false until CarsViewPresenter.ShowPanel sets it, so the first call opens
        // the car screen in place of the menu. GameStart runs in both branches.
        if (GameMgr.Instance.menuBack == false)
        {
            ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.ShowPanel();
        }
        else
            base.ShowPanel();
        GameManager.GameStart();
	}
    protected override void Execute(ViewEvent ve, object o)
    {

        switch (ve)
        {
            case ViewEvent.Exit:
                GameManager.ExitGame();
                // The share panel appears 0.2 seconds after ExitGame, through Invoke calling Show
                // by name.
                Invoke("Show", 0.2f);
                break;
            case ViewEvent.MoreGame:
                ViewPresenterMono<ShareViewPresenter, ShareView>.Instance.ShowPanelAndMore();
                break;
            case ViewEvent.Next:
                ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.ShowPanel();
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
            case ViewEvent.FreeCoins:
                GameManager.GetFreeCoint();
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.crazy.traffic.racing.game");
                break;
        }
        // Plays for every event, handled or not.
        SoundManager.Instance.PlayAudio("click");
    }



    void Show()
    {
        ViewPresenterMono<ShareViewPresenter, ShareView>.Instance.ShowPanel();
    }

}
