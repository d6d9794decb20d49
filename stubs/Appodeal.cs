// Stand-in for the Appodeal ads plugin (AppodealAds.Unity.Api): an ad service that cannot be had
// here. It logs what it is asked; a shown rewarded video "plays" and its listener hears of it on
// a later frame.
using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity.Api
{
    public class Appodeal
    {
        public const int INTERSTITIAL = 1;
        public const int BANNER = 4;
        public const int BANNER_BOTTOM = 8;
        public const int REWARDED_VIDEO = 128;

        static bool initialized;
        static IRewardedVideoAdListener rewardedListener;

        /// <summary>A test's switch: no ad is available to show.</summary>
        public static bool noAdsAvailable;

        public static void initialize(string appKey, int adTypes)
        {
            initialized = true;
            Debug.Log("Appodeal: initialize " + adTypes);
        }

        public static void disableLocationPermissionCheck() { }

        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) { rewardedListener = listener; }

        public static bool isLoaded(int adTypes) { return initialized && !noAdsAvailable; }

        public static bool show(int adTypes) { return show(adTypes, "default"); }

        public static bool show(int adTypes, string placement)
        {
            Debug.Log("Appodeal: show " + adTypes + " " + placement);
            if (adTypes != REWARDED_VIDEO || !isLoaded(adTypes)) return isLoaded(adTypes);
            Engine.Later(Time.fixedDeltaTime, () =>
            {
                rewardedListener.onRewardedVideoShown();
                rewardedListener.onRewardedVideoFinished(1, "reward");
                rewardedListener.onRewardedVideoClosed();
            });
            return true;
        }

        public static void hide(int adTypes) { Debug.Log("Appodeal: hide " + adTypes); }
    }
}
