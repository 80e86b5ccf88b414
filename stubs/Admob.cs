// Stand-in for the AdMob plugin (namespace admob): no ad network is reached. A load makes an ad
// ready, a show prints the ad it shows and uses it up, and a rewarded video ends watched unless
// the player closes it before its end (closeBeforeReward, set by a test).
// Banners are kept by name; a show or a removal is printed only where it changes something.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace admob
{
    public class AdSize
    {
        public static readonly AdSize MediumRectangle = new AdSize(300, 250);
        public readonly int width, height;

        public AdSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public static class AdPosition
    {
        public const int TOP_CENTER = 1, MIDDLE_RIGHT = 5;
    }

    public static class AdmobEvent
    {
        public const string onRewarded = "onRewarded", onAdClosed = "onAdClosed";
    }

    public class Admob
    {
        internal static Admob instance = new Admob();
        readonly HashSet<string> banners = new HashSet<string>();
        bool interstitial, rewardedVideo;
        public bool closeBeforeReward;

        public event Action<string, string> rewardedVideoEventHandler;

        public static Admob Instance() => instance;

        public void initAdmob(string bannerId, string interstitialId) { }
        public void loadInterstitial() => interstitial = true;
        public bool isInterstitialReady() => interstitial;

        public void showInterstitial()
        {
            if (interstitial)
                Debug.Log("Ad shown: AdMob interstitial");
            interstitial = false;
        }

        public void showBannerRelative(AdSize size, int position, int marginY, string name)
        {
            if (banners.Add(name))
                Debug.Log($"Banner shown: {name} ({size.width}x{size.height})");
        }

        public void removeBanner(string name)
        {
            if (banners.Remove(name))
                Debug.Log("Banner removed: " + name);
        }

        public void loadRewardedVideo(string id) => rewardedVideo = true;
        public bool isRewardedVideoReady() => rewardedVideo;

        public void showRewardedVideo()
        {
            if (!rewardedVideo)
                return;
            rewardedVideo = false;
            Debug.Log("Ad shown: AdMob rewarded video");
            if (!closeBeforeReward)
                rewardedVideoEventHandler?.Invoke(AdmobEvent.onRewarded, "watched");
            rewardedVideoEventHandler?.Invoke(AdmobEvent.onAdClosed, "closed");
        }
    }
}
