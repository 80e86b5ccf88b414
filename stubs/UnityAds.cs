// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network is reached. Initialize makes
// an ad ready, a show prints it and uses it up, and calls back Finished.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        internal static bool ready;

        public static void Initialize(string gameId) => ready = true;
        public static bool IsReady(string placementId = null) => ready;

        public static void Show(string placementId = null, ShowOptions options = null)
        {
            if (!ready)
                return;
            ready = false;
            Debug.Log("Ad shown: Unity Ads " + (placementId ?? "video"));
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
