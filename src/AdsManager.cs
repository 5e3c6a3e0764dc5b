using GoogleMobileAds.Api;
using System;
using UnityEngine.Advertisements;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// Persistent ad manager kept across scene loads. It owns one shared banner and one interstitial
/// and also wraps the StartApp, Unity Ads and Heyzap calls.
/// </summary>
public class AdsManager : MonoBehaviour
{

    private InterstitialAd interstitial;

    private RewardBasedVideoAd rewardBasedVideo;
    public static string BannerId;
    public static string InterstitialId;

    private static AdsManager _instance;
    /// <summary>
    /// Static, so every instance shares it. Null means no banner is up. The Show methods only build
    /// a banner while it is null, and HideBannner sets it back to null.
    /// </summary>
    private static BannerView bannerView = null;
    
    public static AdsManager Instance
    {
        get
        {
            // Needs an AdsManager in the loaded scene when accessed before any Awake. If there is
            // none, FindObjectOfType returns null and the next line throws.
            if (_instance == null)
            {
                _instance = FindObjectOfType<AdsManager>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }
    void Awake()
    {
        print(gameObject.name);
        // The first manager becomes the instance and is kept across loads. One that wakes in a
        // reloaded scene removes itself, so only one manager and its ads persist.
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            Destroy(this);

        }

    }

    public void RequestBannerAtTop()
    {
        
        string adUnitId = BannerId;
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
        bannerView.OnAdLoaded += HandleAdLoaded;
        // Called when an ad request failed to load.
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerView.OnAdLoaded += HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        bannerView.OnAdClosed += HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
        // Load a banner ad using the provided ad unit ID

        bannerView.LoadAd(createAdRequest());

    }
    public void RequestBannerAtBottom()
    {
        // Create a 320x50 banner at the bottom of the screen.
        string adUnitId = BannerId;
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        bannerView.OnAdLoaded += HandleAdLoaded;
        // Called when an ad request failed to load.
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerView.OnAdLoaded += HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        bannerView.OnAdClosed += HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
        // Load a banner ad using the provided ad unit ID
        
        bannerView.LoadAd(createAdRequest());

    }

    public void RequestSmartBannerAtTop()
    {
        
        string adUnitId = BannerId;
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
        bannerView.OnAdLoaded += HandleAdLoaded;
        // Called when an ad request failed to load.
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerView.OnAdLoaded += HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        bannerView.OnAdClosed += HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
        // Load a banner ad using the provided ad unit ID

        // Actually load the ad.
        bannerView.LoadAd(createAdRequest());

    }
    public void RequestSmartBannerAtBottom()
    {
        
        string adUnitId = BannerId;
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        bannerView.OnAdLoaded += HandleAdLoaded;
        // Called when an ad request failed to load.
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerView.OnAdLoaded += HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        bannerView.OnAdClosed += HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
        // Load a banner ad using the provided ad unit ID

        // Actually load the ad.
        bannerView.LoadAd(createAdRequest());

    }

    /// <summary>
    /// Acts only while no banner exists. A second call while one is up does nothing, even for
    /// another position or size. Show is called right after the load request, before any load
    /// callback.
    /// </summary>
    public void ShowBannnerAtTop()
    {

        if (bannerView == null)
        {
            RequestBannerAtTop();
            bannerView.Show();
        }

    }
    public void ShowBannnerAtBottom()
    {
        if (bannerView == null)
        {
            RequestBannerAtBottom();
            bannerView.Show();
        }

    }
    public void ShowSmarBannnerAtTop()
    {
        if (bannerView == null)
        {
            RequestSmartBannerAtTop();
            bannerView.Show();
        }

    }
    public void ShowSmarBannnerAtBottom()
    {
        if (bannerView == null)
        {
            RequestSmartBannerAtBottom();
            bannerView.Show();
        }

    }
    /// <summary>
    /// Requires a banner to exist. It is hidden and destroyed, and clearing the reference lets the
    /// next Show call build and load a new one.
    /// </summary>
    public void HideBannner()
    {
        bannerView.Hide();
        bannerView.Destroy();
        bannerView = null;
    }
    public void RequestInterstitial()
    {

        // Create an interstitial.
        string adUnitId = InterstitialId;
        interstitial = new InterstitialAd(adUnitId);
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        // Called when an ad request failed to load.
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        // Called when an ad is shown.
        interstitial.OnAdOpening += HandleInterstitialOpened;
        // Called when the ad is closed.
        interstitial.OnAdClosed += HandleInterstitialClosed;
        // Called when the ad click caused the user to leave the application.
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

        interstitial.LoadAd(createAdRequest());
    }
    /// <summary>
    /// Called from HandleInterstitialClosed to reload with the current InterstitialId once an
    /// interstitial has been dismissed.
    /// </summary>
    void RequestInterstitial(string id)
    {

        // Destroy the closed interstitial and create the next.
        string adUnitId = id;
        interstitial.Destroy();
        interstitial = new InterstitialAd(adUnitId);
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        // Called when an ad request failed to load.
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        // Called when an ad is shown.
        interstitial.OnAdOpening += HandleInterstitialOpened;
        // Called when the ad is closed.
        interstitial.OnAdClosed += HandleInterstitialClosed;
        // Called when the ad click caused the user to leave the application.
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

        interstitial.LoadAd(createAdRequest());
    }
    /// Returns an ad request with custom ad targeting.
    AdRequest createAdRequest()
    {
        // Every banner, interstitial and video request uses this same targeting and test-device
        // setup.
        return new AdRequest.Builder()
                .AddTestDevice(AdRequest.TestDeviceSimulator)
                .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
                .AddKeyword("game")
                .SetGender(Gender.Male)
                .SetBirthday(new DateTime(1985, 1, 1))
                .TagForChildDirectedTreatment(false)
                .AddExtra("color_bg", "9B30FF")
                .Build();
    }



    void RequestRewardBasedVideo()
    {
        string adUnitId = "INSERT_ANDROID_REWARD_BASED_VIDEO_AD_UNIT_ID_HERE";

        // Loads an ad.
        rewardBasedVideo.LoadAd(createAdRequest(), adUnitId);
    }
    public void InitStartApp()
    {
        StartApp.StartAppWrapper.init();
        // Loads right after init so the first ShowStartApp has an ad to show.
        StartApp.StartAppWrapper.loadAd();
    }
    public void ShowStartApp()
    {
        StartApp.StartAppWrapper.showAd();
        // Preloads the next ad after each show.
        StartApp.StartAppWrapper.loadAd();
    }

    public void InitUnityadd(string unityid)
    {
        // Initializes once. Later calls with a different id are ignored.
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize(unityid);
        }
    }
    public void ShowUnityadd()
    {
        // When no ad is ready, the call silently does nothing.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }

    }

    public void InitHeyzapp(string Heyzappid)
    {
 
        Heyzap.HeyzapAds.Start(Heyzappid, Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        // Fetches right after starting so a later ShowHeyzapp has an interstitial.
        Heyzap.HZInterstitialAd.Fetch();

    }

    public void ShowHeyzapp()
    {
        Heyzap.HZInterstitialAd.Show();

	}

    public void ShowInterstitial()
    {

        // Interstitials appear only in the scenes named "Menu" or "Menu 1"; elsewhere this does
        // nothing. RequestInterstitial must have run first so that interstitial is set.
        if (Application.loadedLevelName == "Menu" || Application.loadedLevelName == "Menu 1")
        {
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
            }
        }

    }

    void ShowRewardBasedVideo()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            MonoBehaviour.print("Reward based video ad is not ready yet.");
        }
    }

    #region Banner callback handlers

    public void HandleAdLoaded(object sender, EventArgs args)
    {
      
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {

    }

    public void HandleAdOpened(object sender, EventArgs args)
    {

    }

    void HandleAdClosing(object sender, EventArgs args)
    {

    }

    public void HandleAdClosed(object sender, EventArgs args)
    {

    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {

    }

    #endregion
    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {

    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {

    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {

    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
      
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {

        // A shown interstitial is used up, so a new one is requested for the next
        // ShowInterstitial.
        RequestInterstitial(InterstitialId);

    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {

    }

    #endregion
    #region RewardBasedVideo callback handlers

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {

    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {

    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {

    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {

    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;

    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
    }

    #endregion

}
