/*
 * Static entry points the screens call for platform services. Unity Ads gives the start-up setup,
 * the full-screen ads and the rewarded video. Store and mail links are built from
 * Application.identifier, and Social reports scores and progress before opening its UI.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Ads, store pages, sharing and the leaderboard, as the screens call them.
/// </summary>
public static class GameManager
{
    public static void GameStart()
    {
        Advertisement.Initialize(AdsIds.unityId);
    }

    public static void LoadGame()
    {
        Advertisement.Show();
    }

    public static void ExitGame()
    {
        Advertisement.Show();
    }

    /// <summary>
    /// A rewarded video: watched to the end, it adds GameData.freeCoins and refreshes both coin labels.
    /// </summary>
    public static void GetFreeCoint()
    {
        ShowOptions options = new ShowOptions();
        // Coins are added only for a Finished result. A skipped or failed video gives nothing.
        options.resultCallback = result =>
        {
            if (result == ShowResult.Finished)
            {
                PlayerManager.Instance.AddCoins(GameData.freeCoins);
                ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.UpdateCoin();
                ViewPresenterMono<MapViewPresenter, MapView>.Instance.UpdateCoins();
            }
        };
        Advertisement.Show("rewardedVideo", options);
    }

    public static void OpenDownload(string id)
    {
        Application.OpenURL("market://details?id=" + id);
    }

    public static void RateGame()
    {
        OpenDownload(Application.identifier);
    }

    public static void ShareOther()
    {
        Application.OpenURL("mailto:?body=market://details?id=" + Application.identifier);
    }

    public static void ShowLeaderboardsRequested(int score, int board)
    {
        // The leaderboard UI opens whether or not the report succeeded; the board id is the number
        // as text.
        Social.ReportScore(score, board.ToString(), success => Social.ShowLeaderboardUI());
    }

    public static void ShowAchievementsRequested(int level)
    {
        // Progress 100 reports the achievement with that level's id as complete.
        Social.ReportProgress(level.ToString(), 100, success => Social.ShowAchievementsUI());
    }
}
