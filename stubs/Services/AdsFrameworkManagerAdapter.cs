// Stand-in for the ads framework (the ad network SDK and the game's adapter to it). No ads are
// served here: an ad is always ready, and an ad that is shown is watched to the end at once.
using Belritia.Tools;
using UnityEngine;

namespace WildWestSaga.AdsFramework
{
    public class AdsFrameworkManagerAdapter
    {
        public delegate void Action();
        public event Action AdWatchedEvent;
        public event Action AdWatchErrorEvent;

        private static AdsFrameworkManagerAdapter instance;

        public static AdsFrameworkManagerAdapter Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AdsFrameworkManagerAdapter();
                }
                return instance;
            }
        }

        // No ad loads here, so the overlay is never shown.
        public void Initialise(LoadingOverlay newLoadingOverlay)
        {
        }

        public bool HasAdReady()
        {
            return true;
        }

        public bool CanWatchAd()
        {
            return true;
        }

        public void ShowInterstitial()
        {
            Debug.Log("Ad shown and watched to the end.");
            if (AdWatchedEvent != null)
            {
                AdWatchedEvent();
            }
        }

        public void ShowRewardedAd(System.Action onWatched)
        {
            Debug.Log("Rewarded ad shown and watched to the end.");
            onWatched();
        }
    }
}
