// Stand-in for the Appodeal ad SDK, not the SDK: there is no ad network here, so every ad is
// ready, and show prints the ad and plays a rewarded video's callbacks.
using System;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
    public class Appodeal
    {
        /// <summary>
        /// GameManager passes 1 for its interstitial.
        /// </summary>
        public const int REWARDED_VIDEO = 2;
        static IRewardedVideoAdListener listener;

        public static bool isLoaded(int adType)
        {
            return true;
        }

        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener rewardedVideoListener)
        {
            listener = rewardedVideoListener;
        }

        public static void show(int adType)
        {
            Console.WriteLine(adType == REWARDED_VIDEO ? "[ad] rewarded video" : "[ad] interstitial");
            if (adType == REWARDED_VIDEO && listener != null)
            {
                listener.onRewardedVideoShown();
                listener.onRewardedVideoFinished(1, "reward");
                listener.onRewardedVideoClosed();
                // The next video is ready.
                listener.onRewardedVideoLoaded();
            }
        }
    }
}

namespace AppodealAds.Unity.Common
{
    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoLoaded();
        void onRewardedVideoFailedToLoad();
        void onRewardedVideoShown();
        void onRewardedVideoFinished(int amount, string name);
        void onRewardedVideoClosed();
    }
}
