/*
 * Defines the callback contracts an ad integration implements to hear about ad events, with one
 * interface per ad format plus one for permission request results. Each format reports load
 * success or failure and showing. The banner also reports clicks, and the full-screen formats
 * report closing. The video formats report finishing. Every method returns void, so implementers
 * only receive calls.
 */
namespace AppodealAds.Unity.Common
{
    public interface IBannerAdListener
    {
        void onBannerLoaded();
        void onBannerFailedToLoad();
        void onBannerShown();
        void onBannerClicked();
    }
    public interface IInterstitialAdListener
    {
        void onInterstitialLoaded();
        void onInterstitialFailedToLoad();
        void onInterstitialShown();
        void onInterstitialClosed();
        void onInterstitialClicked();
    }
    public interface INonSkippableVideoAdListener
    {
        void onNonSkippableVideoLoaded();
        void onNonSkippableVideoFailedToLoad();
        void onNonSkippableVideoShown();
        void onNonSkippableVideoFinished();
        void onNonSkippableVideoClosed();
    }
    public interface IPermissionGrantedListener
    {
        void writeExternalStorageResponse(int result);
        void accessCoarseLocationResponse(int result);
    }
    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoLoaded();
        void onRewardedVideoFailedToLoad();
        void onRewardedVideoShown();
        /// <summary>
        /// Unlike the other video listeners, the finish callback here carries the reward amount and
        /// its name.
        /// </summary>
        void onRewardedVideoFinished(int amount, string name);
        void onRewardedVideoClosed();
    }
    public interface ISkippableVideoAdListener
    {
        void onSkippableVideoLoaded();
        void onSkippableVideoFailedToLoad();
        void onSkippableVideoShown();
        void onSkippableVideoFinished();
        void onSkippableVideoClosed();
    }
}
