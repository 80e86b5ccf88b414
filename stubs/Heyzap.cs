// Stand-in for the Heyzap ad SDK: no ad network is reached. A fetch makes an interstitial
// available, a show prints it and uses it up.
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public static void start(string publisherId, int options) { }
    }

    public static class HZInterstitialAd
    {
        internal static bool available;

        public static void fetch() => available = true;
        public static bool isAvailable() => available;

        public static void show()
        {
            if (available)
                Debug.Log("Ad shown: Heyzap interstitial");
            available = false;
        }
    }
}
