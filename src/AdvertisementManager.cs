/*
 * Wraps the ad SDK in a persistent singleton that loads, tracks and shows interstitial, video,
 * rewarded, more-apps and banner ads. Start adds a GameManager listener and calls AdManager.Init;
 * when the config-loaded callback fires, every ad type is requested and a retry is scheduled five
 * seconds later. SDK callbacks subscribed in OnEnable set the availability flags and raise the
 * inspector-assigned UnityEvents, which is how game code learns that a reward was earned or that
 * an ad closed or failed. A saved ads-free flag, read in Awake, blocks the banner, interstitial,
 * video and rewarded show methods.
 */
using Tapdaq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class AdvertisementManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake. Any later copy destroys its own GameObject and leaves this pointing
    /// at the first.
    /// </summary>
    public static AdvertisementManager _instance;
    /// <summary>
    /// Listeners for rewarded ads. ADWatched and ADSkipped come from the reward validation result,
    /// and ADFailed comes from an ad error of type REWARD_AD.
    /// </summary>
    [System.Serializable]
    public class RewardedHooksEvents
    {
        public UnityEvent ADWatched;
        public UnityEvent ADSkipped;
        public UnityEvent ADFailed;
    }
    /// <summary>
    /// ADClosed fires when an INTERSTITIAL closes and ADFailed on an INTERSTITIAL error; both paths
    /// also clear interstitialAvailable.
    /// </summary>
    [System.Serializable]
    public class InterstitialHooksEvents
    {
        public UnityEvent ADFailed;
        public UnityEvent ADClosed;
    }
    /// <summary>
    /// Raised from OnAdAvailable for MORE_APPS. Start adds GameManager's ActiveMoreApps as a
    /// listener.
    /// </summary>
    [System.Serializable]
    public class MoreAppsEvents
    {
        public UnityEvent OnMoreAppsAvailable;
    }
    [System.Serializable]
    public class BannerEvents
    {
        public UnityEvent OnBannerAvailable;
    }
    public RewardedHooksEvents RewardedHooks;
    public InterstitialHooksEvents InterstitialHooks;
    public MoreAppsEvents moreAppsHooks;
    public BannerEvents bannerHooks;
    /// <summary>
    /// Mirrors the PlayerPrefs key AdvertisementManager_IsAdsFree, where 0 means ads are on. It is
    /// read in Awake, and in this class only SetAdsFreeModeEnabled changes it, to true.
    /// </summary>
    private bool IsAdsFree = false;
    [HideInInspector]
    public bool interstitialAvailable = false, videoAvailable = false, rewardedAvailable = false, moreAppsAvailable = false, bannerAvailable = false;

    private TDNativeAd myNativeAd;

    /// <summary>
    /// Each handler added here is removed in OnDisable, so a disabled manager gets no SDK callbacks
    /// and re-enabling does not subscribe twice.
    /// </summary>
    private void OnEnable()
    {

        TDCallbacks.TapdaqConfigLoaded += OnTapdaqConfigLoaded;
        // AdClosed is routed to OnAdWatched; a rewarded ad fires ADWatched or ADSkipped from
        // RewardVideoValidated, which tells whether it was watched to its end.
        TDCallbacks.AdAvailable += OnAdAvailable; TDCallbacks.AdClosed += OnAdWatched;
        TDCallbacks.RewardVideoValidated += OnRewardVideoValidated;
        // AdError has two handlers: AdError only logs, while OnAdFailed clears flags and raises
        // the failure events.
        TDCallbacks.AdError += AdError; TDCallbacks.AdError += OnAdFailed;
        TDCallbacks.AdNotAvailable += NotAvailable;

    }
    private void OnDisable()
    {
        TDCallbacks.TapdaqConfigLoaded -= OnTapdaqConfigLoaded;
        TDCallbacks.AdAvailable -= OnAdAvailable;
        TDCallbacks.AdClosed -= OnAdWatched;
        TDCallbacks.RewardVideoValidated -= OnRewardVideoValidated;
        TDCallbacks.AdError -= AdError; TDCallbacks.AdError -= OnAdFailed;
        TDCallbacks.AdNotAvailable -= NotAvailable;

    }
    /// <summary>
    /// Requests every ad type under the "default" tag. LoadAdsIfNotLoaded then retries after five
    /// seconds for whatever is still not ready.
    /// </summary>
    void OnTapdaqConfigLoaded()
    {
        Debug.Log("Tapdaq Config loaded trying to load ads");

        AdManager.LoadInterstitial("default");
        AdManager.LoadVideo("default");
        AdManager.LoadRewardedVideo("default");
        AdManager.LoadMoreApps();
        AdManager.RequestBanner(TDMBannerSize.TDM_BANNER_AUTO_SIZE_FOR_CURRENT_ORIENTATION);
        Invoke("LoadAdsIfNotLoaded", 5);

    }
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        else if (_instance != this)
        {
            //Destroy this, this enforces our singleton pattern so there can only be one instance.
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
       
        // A missing key reads as 0, so a fresh install shows ads. Any nonzero value means
        // ads-free.
        if (PlayerPrefs.GetInt("AdvertisementManager_IsAdsFree", 0) == 0)
        {
            IsAdsFree = false;
        }
        else
        {
            IsAdsFree = true;
        }
        if (!IsAdsFree)
        {
            
        }
    }
    /// <summary>
    /// After the first call the flag is already true and the method does nothing. It hides the
    /// current banner and saves at once, so the setting is on disk without waiting for the
    /// application to quit.
    /// </summary>
    public void SetAdsFreeModeEnabled()
    {
        if (!IsAdsFree)
        {
            IsAdsFree = true;
            AdManager.HideBanner();
            PlayerPrefs.SetInt("AdvertisementManager_IsAdsFree", 1);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Compares the SDK's ad-type strings, and types not listed are ignored. For MORE_APPS and
    /// BANNER the hook listeners run synchronously inside this callback.
    /// </summary>
    private void OnAdAvailable(TDAdEvent e)
    {
        if (e.adType == "INTERSTITIAL")
        {
            interstitialAvailable = true;
        }
        if (e.adType == "VIDEO")
        {
            videoAvailable = true;
        }
        if (e.adType == "REWARD_AD")
        {
            rewardedAvailable = true;
        }
        if (e.adType == "NATIVE_AD")
        {
            myNativeAd = AdManager.GetNativeAd(TDNativeAdType.NativeTypeOther);
        }
        if (e.adType == "MORE_APPS")
        {
            moreAppsAvailable = true;
            moreAppsHooks.OnMoreAppsAvailable.Invoke();
        }
        if (e.adType == "BANNER")
        {
            bannerAvailable = true;
            bannerHooks.OnBannerAvailable.Invoke();
        }
    }
    /// <summary>
    /// Runs on AdClosed for every type. Only INTERSTITIAL raises an event. For REWARD_AD it only
    /// clears the flag, and OnRewardVideoValidated decides between watched and skipped.
    /// </summary>
    private void OnAdWatched(TDAdEvent e)
    {
        if (e.adType == "INTERSTITIAL")
        {
            interstitialAvailable = false;
            InterstitialHooks.ADClosed.Invoke();
        }
        if (e.adType == "REWARD_AD")
        {
            rewardedAvailable = false;
        }
    }
    /// <summary>
    /// RewardValid true raises ADWatched and false raises ADSkipped, so listeners on ADWatched run
    /// only for a validated view.
    /// </summary>
    private void OnRewardVideoValidated(TDVideoReward reward)
    {
        if (reward.RewardValid)
        {
            RewardedHooks.ADWatched.Invoke();
        }
        else
        {
            RewardedHooks.ADSkipped.Invoke();
        }
    }
    /// <summary>
    /// VIDEO and other types raise no failure event; AdError only logs them.
    /// </summary>
    private void OnAdFailed(TDAdEvent e)
    {
        if (e.adType == "INTERSTITIAL")
        {
            interstitialAvailable = false;
            InterstitialHooks.ADFailed.Invoke();
        }
        if (e.adType == "REWARD_AD")
        {
            rewardedAvailable = false;
            RewardedHooks.ADFailed.Invoke();
        }

    }
    public void showBanner(TDBannerPosition pos)
    {

        if (!IsAdsFree)
        {
            Debug.Log("Showing interstitial ");
            AdManager.ShowBanner(pos);
        }


    }
    /// <summary>
    /// When no interstitial is ready it falls back to showVideoAD, so a caller asking for an
    /// interstitial may get a video instead.
    /// </summary>
    public void showInterstitial()
    {
        if (!IsAdsFree)
        {
            Debug.Log("Showing interstitial ");
            if (AdManager.IsInterstitialReady())
            {
                AdManager.ShowInterstitial();
            }
            else
            {
                showVideoAD();
            }
        }
    }

    public void showVideoAD()
    {
        if (!IsAdsFree)
        {
            AdManager.ShowVideo();
        }
    }
    /// <summary>
    /// RewardedHooks listeners learn the outcome later through the SDK callbacks, not from this
    /// call.
    /// </summary>
    public void showRewardedVideo()
    {
        if (!IsAdsFree)
        {
            AdManager.ShowRewardVideo();
        }
    }
    public void showPromotion()
    {
        if (!IsAdsFree)
        {
          
        }
    }
    /// <summary>
    /// showMoreApps, mediationDebugger and loadRewarded do not check the ads-free flag.
    /// </summary>
    public void showMoreApps()
    {
        AdManager.ShowMoreApps();
    }
    public void mediationDebugger()
    {

        AdManager.LaunchMediationDebugger();
    }
    public void loadRewarded()
    {
        AdManager.LoadRewardedVideo("default");
    }
    /// <summary>
    /// GameManager's singleton must already exist here. Init starts the SDK, and the first loads
    /// wait for the config-loaded callback.
    /// </summary>
    void Start()
    {
        moreAppsHooks.OnMoreAppsAvailable.AddListener(Singleton<GameManager>.Instance.ActiveMoreApps);
        AdManager.Init();
    }
    /// <summary>
    /// Retry pass. The banner is always requested again, and each other type is loaded only if it
    /// is not ready, so ads already cached are not requested twice.
    /// </summary>
    private void LoadAdsIfNotLoaded()
    {
        Debug.Log("Trying to load ads ");
        AdManager.RequestBanner(TDMBannerSize.TDM_BANNER_AUTO_SIZE_FOR_CURRENT_ORIENTATION);
        if (!AdManager.IsVideoReady("default"))
        {
            AdManager.LoadVideo("default");
        }
        if (!AdManager.IsRewardedVideoReady("default"))
        {
            AdManager.LoadRewardedVideo("default");
        }
        if (!AdManager.IsInterstitialReady("default"))
        {
            AdManager.LoadInterstitial("default");
        }
        if (!AdManager.IsMoreAppsReady())
        {
            AdManager.LoadMoreApps();
        }
    }
    void AdError(TDAdEvent tDE)
    {
        Debug.Log("AD failed with error " + tDE.message);
        if (tDE.adType == "VIDEO")
        {
            Debug.Log("Video ad error with error " + tDE.message);
        }
        if (tDE.adType == "REWARD_AD")
        {
            Debug.Log("Rewarded ad error with error " + tDE.message);          
        }
    }
    /// <summary>
    /// The IsInvoking check keeps at most one retry pending. Repeated VIDEO or REWARD_AD
    /// not-available events within five seconds add no further LoadAdsIfNotLoaded calls, and other
    /// types only log.
    /// </summary>
    void NotAvailable(TDAdEvent tDE)
    {
        Debug.Log("AD failed with error " + tDE.message + " of ad type" + tDE.adType + " with tag " + tDE.tag);
        if (tDE.adType == "VIDEO" && !IsInvoking("LoadAdsIfNotLoaded"))
        {
            Invoke("LoadAdsIfNotLoaded", 5);
            Debug.Log("Video ad failed with error " + tDE.message);
        }
        if (tDE.adType == "REWARD_AD" && !IsInvoking("LoadAdsIfNotLoaded"))
        {
            Invoke("LoadAdsIfNotLoaded", 5);
            Debug.Log("Rewarded ad failed with error " + tDE.message);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }


    //Pass app events to AdManager

    void OnApplicationPause(bool pauseStatus)
    {
        // Passes pause and resume on to the SDK.
        AdManager.OnApplicationPause(pauseStatus);
    }

}
