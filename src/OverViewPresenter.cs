/*
 * Handles the result screen after a race. It forwards score details and the win or time-over state
 * to OverView. On Next, it moves to the following map's scene, or back to the first build scene
 * after the last map.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class OverViewPresenter : ViewPresenterMono<OverViewPresenter, OverView>
{



    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Next:

                // This relies on a map's Id equaling its index in mapList. With 5 maps, Id 3 loads
                // mapList[4] and Id 4 loads build scene 0.
                if (MapManager.Instance.currentMap.Id < MapManager.Instance.mapList.Count - 1)
                {
                    MapManager.Instance.currentMap = MapManager.Instance.mapList[MapManager.Instance.currentMap.Id + 1];
                    SceneManager.LoadScene("Play" + MapManager.Instance.currentMap.sceneId 
                        + MapManager.Instance.currentMap.weather);
                }
                else
                    SceneManager.LoadScene(0);
                break;
            case ViewEvent.Restart:
                GameMgr.Instance.ReStartGame();
                break;
            case ViewEvent.FreeCoins:
                // WatchVideo only calls GameManager.GetFreeCoint.
                WatchVideo();
                break;
            case ViewEvent.Rank:
                GameManager.ShowLeaderboardsRequested(PlayerManager.Instance.Level,1);
                break;
            case ViewEvent.Achievement:
                GameManager.ShowAchievementsRequested(PlayerManager.Instance.Level);
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.crazy.traffic.racing.game");
                break;
            case ViewEvent.Rate:
                GameManager.RateGame();
                break;
            case ViewEvent.Share:
                GameManager.ShareOther();
                break;
        }
    }

    public void WatchVideo()
    {
        GameManager.GetFreeCoint();
    }


    public void UpdateOverInfo(int score, int coins, float dis, float miss,float highSpeed,int missCoins,int disCoins,int highSpeedCoins,int awardCoins)
    {
        ViewComponent.UpdateOverInfo(score, coins,dis,miss,highSpeed,missCoins,disCoins,highSpeedCoins,awardCoins);
    }

    /// <summary>
    /// isTimeOver defaults to false, and the view is updated before GamePause(false) is called.
    /// </summary>
    public void Show(bool isWin,bool isTimeOver = false)
    {
        ViewComponent.Show( isWin,isTimeOver);
        GameMgr.Instance.GamePause(false);
    }
}
