/*
 * Runs banner, interstitial and rewarded video ads through the Google Mobile Ads plugin and
 * reports ad state to a MainScript component on the "/Holder" object. Awake publishes the instance
 * through INSTANCE, and Start finds the holder that every reporting handler uses. Initialize must
 * run before any rewarded video call, since it sets rewardBasedVideo and wires its events. Each ad
 * type loads with an AdRequest; a failed load retries after 5 seconds through a coroutine, and
 * closing a shown interstitial or video loads the next one. Once removeAds sets ADS_REMOVED,
 * banner and interstitial requests stop and a late-loading banner is destroyed instead of shown.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}

public class AdMobScript : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts, such as the button handlers, reach this component without a
    /// lookup; the last instance to wake replaces any earlier one.
    /// </summary>
    public static AdMobScript INSTANCE { get; set; }

    /// <summary>
    /// Found by path in Start; every handler that reports to MainScript goes through it, so those
    /// handlers rely on Start having run.
    /// </summary>
    private GameObject MAIN_LOOPER;

    private BannerView bannerView;
    private InterstitialAd interAd;
    private RewardBasedVideoAd rewardBasedVideo;

    /// <summary>
    /// Nothing in this class resets it to false; banner and interstitial requests and the banner
    /// failure handler check it.
    /// </summary>
    private bool ADS_REMOVED;


    private void Awake()
    {
        INSTANCE = this;
    }

    // Use this for initialization
    private void Start()
    {
        MAIN_LOOPER = GameObject.Find("/Holder");
    }

    /// <summary>
    /// The flag is set before the destroy calls so that banner and interstitial callbacks arriving
    /// later see ads as removed.
    /// </summary>
    public void removeAds()
    {
        ADS_REMOVED = true;

        bannerView.Destroy();
        interAd.Destroy();

        MAIN_LOOPER.GetComponent<MainScript>().setShowingAds(false);
        MAIN_LOOPER.GetComponent<MainScript>().removeAdItems();
    }

    public bool isRemovedAds()
    {
        return ADS_REMOVED;
    }

    /// <summary>
    /// Calling this a second time would add every handler again to the same singleton, so each
    /// event would run its handler twice.
    /// </summary>
    public void Initialize()
    {
        // Initialize the Google Mobile Ads SDK.
        MobileAds.Initialize("YOUR_ADMOB_APP_ID");

        // Get singleton reward based video ad reference.
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        // RewardBasedVideoAd is a singleton, so handlers should be added only once.
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
    }

    /// <summary>
    /// Builds a new banner view on each call; HandleOnBannerAdLoaded shows it, and
    /// HandleOnBannerAdFailedToLoad schedules a retry.
    /// </summary>
    public void RequestBanner()
    {
        if (ADS_REMOVED)
            return;

        var adUnitId = "YOUR_BANNER_AD_UNIT_ID";

        // Create a 320x50 banner at the top of the screen.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);

        // Register for ad events.
        bannerView.OnAdLoaded += HandleOnBannerAdLoaded;
        bannerView.OnAdFailedToLoad += HandleOnBannerAdFailedToLoad;
        bannerView.OnAdOpening += HandleOnBannerAdOpened;
        bannerView.OnAdClosed += HandleOnBannerAdClosed;
        bannerView.OnAdLeavingApplication += HandleOnBannerAdLeavingApplication;
        var request = new AdRequest.Builder().Build();

        bannerView.LoadAd(request);
    }

    /// <summary>
    /// Each call makes a fresh InterstitialAd; HandleOnAdClosed and RetryDownloadingInterAd destroy
    /// the old one before calling here.
    /// </summary>
    public void RequestInterstitialAd()
    {
        if (ADS_REMOVED)
            return;

        const string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        interAd = new InterstitialAd(adUnitId);
        interAd.OnAdLoaded += HandleOnAdLoaded;
        interAd.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        interAd.OnAdOpening += HandleOnAdOpened;
        interAd.OnAdClosed += HandleOnAdClosed;
        interAd.OnAdLeavingApplication += HandleOnAdLeavingApplication;

        var request = new AdRequest.Builder().Build();
        interAd.LoadAd(request);
    }

    /// <summary>
    /// There is no ADS_REMOVED check here, so rewarded videos keep loading after removeAds.
    /// </summary>
    public void RequestVideoAd()
    {
        var videoId = "YOUR_REWARDED_VIDEO_AD_UNIT_ID";

        var request = new AdRequest.Builder().Build();

        rewardBasedVideo.LoadAd(request, videoId);
    }

    /// <summary>
    /// Does nothing if no interstitial has loaded yet, and the caller gets no signal either way.
    /// </summary>
    public void showInterAd()
    {
        if (interAd.IsLoaded()) interAd.Show();
    }

    /// <summary>
    /// Returns true only when a loaded video was shown; false means nothing happened.
    /// </summary>
    public bool showVideoAd()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
            return true;
        }

        return false;
    }

    public void HandleOnBannerAdLoaded(object sender, EventArgs args)
    {
        // A banner requested before removeAds can finish loading afterwards; this branch destroys
        // it instead of showing it.
        if (ADS_REMOVED && bannerView != null)
        {
            bannerView.Hide();
            bannerView.Destroy();

            return;
        }

        bannerView.Show();
    }

    public void HandleOnBannerAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        if (!ADS_REMOVED)
            StartCoroutine(RetryDownloadingBannerAd());
    }

    public void HandleOnBannerAdOpened(object sender, EventArgs args)
    {
    }

    public void HandleOnBannerAdClosed(object sender, EventArgs args)
    {
    }

    public void HandleOnBannerAdLeavingApplication(object sender, EventArgs args)
    {
    }

    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // No flag check is needed here because RequestInterstitialAd returns early once ads are
        // removed.
        StartCoroutine(RetryDownloadingInterAd());
    }

    public void HandleOnAdOpened(object sender, EventArgs args)
    {
        // MainScript is told an ad covers the game while it is open; HandleOnAdClosed clears this
        // again.
        MAIN_LOOPER.GetComponent<MainScript>().setShowingAds(true);
    }

    public void HandleOnAdClosed(object sender, EventArgs args)
    {
        MAIN_LOOPER.GetComponent<MainScript>().setShowingAds(false);
        // Reloads next ad.
        interAd.Destroy();


        // The old ad is destroyed first so only one InterstitialAd is live, and the replacement
        // preloads so the next showInterAd has one ready.
        if (!ADS_REMOVED)
            RequestInterstitialAd();
    }

    public void HandleOnAdLeavingApplication(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        // Lets MainScript offer the video; HandleRewardBasedVideoClosed clears this once the video
        // has been used.
        MAIN_LOOPER.GetComponent<MainScript>().videoAdAvailable(true);
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        StartCoroutine(RetryDownloadingVideoAd());
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MAIN_LOOPER.GetComponent<MainScript>().setShowingAds(true);
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MAIN_LOOPER.GetComponent<MainScript>().setShowingAds(false);
        MAIN_LOOPER.GetComponent<MainScript>().videoAdAvailable(false);
        // The next video loads right after one closes, whether or not a reward was earned.
        RequestVideoAd();
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // Runs only when the user earns the reward, separately from closing; the reward type and
        // amount in args are ignored.
        MAIN_LOOPER.GetComponent<MainScript>().setDoubledPoints();
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
    }

    /// <summary>
    /// Waits 5 seconds of scaled game time; if the new load fails again, the failure handler starts
    /// another coroutine, so retries repeat every 5 seconds until a load succeeds.
    /// </summary>
    private System.Collections.IEnumerator RetryDownloadingVideoAd()
    {
        yield return new WaitForSeconds(5);

        RequestVideoAd();
    }

    private System.Collections.IEnumerator RetryDownloadingBannerAd()
    {
        yield return new WaitForSeconds(5);

        // The failed view is destroyed before RequestBanner builds a new one, so only one banner
        // view is kept.
        bannerView.Destroy();

        RequestBanner();
    }

    private System.Collections.IEnumerator RetryDownloadingInterAd()
    {
        yield return new WaitForSeconds(5);

        interAd.Destroy();

        RequestInterstitialAd();
    }
}
