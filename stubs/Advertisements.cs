// Stand-in for the ad service (UnityEngine.Advertisements), which is not rebuilt: it logs each call,
// and a video is always reported watched to the end.
namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static void Initialize(string gameId) => Debug.Log("Advertisement.Initialize " + gameId);
        public static void Show() => Debug.Log("Advertisement.Show");

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Advertisement.Show " + placementId);
            options.resultCallback(ShowResult.Finished);
        }
    }
}
