// Stand-in for the StartApp ad SDK: no ad network is reached. A load makes an ad ready, a show
// prints it and uses it up.
using UnityEngine;

namespace StartApp
{
    public static class StartAppWrapper
    {
        internal static bool loaded;

        public interface VideoListener
        {
            void onVideoCompleted();
        }

        public static void init() { }
        public static void loadAd() => loaded = true;

        public static void showAd()
        {
            if (loaded)
                Debug.Log("Ad shown: StartApp interstitial");
            loaded = false;
        }
    }
}
