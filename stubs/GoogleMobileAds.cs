// Stand-in for the Google Mobile Ads plug-in: there is no ad network, so each request is answered at once.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        // Only a test sets it: every request then fails to load.
        public static bool NoFill;

        /// <summary>
        /// The app id is ignored.
        /// </summary>
        public static void Initialize(string appId) => RewardBasedVideoAd.Instance = new RewardBasedVideoAd();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new();
        }
    }

    public enum AdSize { Banner }

    public enum AdPosition { Top }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; init; }
    }

    public class Reward : EventArgs;

    public class Ad(string kind)
    {
        private bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public void LoadAd(AdRequest request)
        {
            loaded = !MobileAds.NoFill;
            if (loaded)
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no fill" });
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded)
                return;

            Console.WriteLine("ads: " + kind + " shown");
            if (this is BannerView)
                return;

            // Watched to the end and closed at once; it shows only once.
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Watched();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void Watched()
        {
        }

        public void Hide() => Console.WriteLine("ads: " + kind + " hidden");

        public void Destroy()
        {
            loaded = false;
            Console.WriteLine("ads: " + kind + " destroyed");
        }
    }

    /// <summary>
    /// The unit id, size and position are ignored here; the plug-in uses them to pick the ad and
    /// place the banner.
    /// </summary>
    public class BannerView(string adUnitId, AdSize size, AdPosition position) : Ad("banner");

    public class InterstitialAd(string adUnitId) : Ad("interstitial");

    public class RewardBasedVideoAd() : Ad("rewarded video")
    {
        public static RewardBasedVideoAd Instance { get; internal set; }

        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        /// <summary>
        /// The unit id is dropped here, where the plug-in loads that unit.
        /// </summary>
        public void LoadAd(AdRequest request, string adUnitId) => LoadAd(request);

        protected override void Watched()
        {
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward());
        }
    }
}
