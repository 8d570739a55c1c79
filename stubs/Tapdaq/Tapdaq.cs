// Stand-in for the Tapdaq ad service, which is not rebuilt: no ad is fetched or shown. Init reports
// the config loaded; each load reports its ad type available; a shown ad that is ready reports it
// closed (a rewarded one first reports its reward valid, or not when the user skips), or an error
// when the show fails; one that is not ready reports it not available. Banners, native ads, the
// debugger and pause calls just return. Not Tapdaq's code: written from the scripts' calls.
using System;
using System.Collections.Generic;

namespace Tapdaq
{
    public enum TDMBannerSize { TDM_BANNER_AUTO_SIZE_FOR_CURRENT_ORIENTATION }
    public enum TDBannerPosition { Top, Bottom }
    public enum TDNativeAdType { NativeTypeOther }
    public class TDNativeAd { }

    public class TDVideoReward
    {
        public bool RewardValid;
    }

    public class TDAdEvent
    {
        public string adType, message, tag;
        public TDAdEvent(string adType, string message, string tag) { this.adType = adType; this.message = message; this.tag = tag; }
    }

    public static class TDCallbacks
    {
        public static event Action TapdaqConfigLoaded;
        public static event Action<TDAdEvent> AdAvailable, AdClosed, AdError, AdNotAvailable;
        public static event Action<TDVideoReward> RewardVideoValidated;

        internal static void ConfigLoaded() { TapdaqConfigLoaded?.Invoke(); }
        internal static void Available(TDAdEvent e) { AdAvailable?.Invoke(e); }
        internal static void Closed(TDAdEvent e) { AdClosed?.Invoke(e); }
        internal static void Error(TDAdEvent e) { AdError?.Invoke(e); }
        internal static void Validated(TDVideoReward reward) { RewardVideoValidated?.Invoke(reward); }
        internal static void NotAvailable(TDAdEvent e) { AdNotAvailable?.Invoke(e); }
    }

    public static class AdManager
    {
        static readonly HashSet<string> ready = new HashSet<string>();

        // Set by a test: the user closes a rewarded ad before its end; a ready ad fails to show.
        public static bool UserSkips, ShowFails;

        public static void Init() { TDCallbacks.ConfigLoaded(); }

        static void Load(string adType, string tag)
        {
            ready.Add(adType);
            TDCallbacks.Available(new TDAdEvent(adType, "loaded", tag));
        }

        static void Show(string adType, string tag)
        {
            if (!ready.Remove(adType)) TDCallbacks.NotAvailable(new TDAdEvent(adType, "no ad loaded", tag));
            else if (ShowFails) TDCallbacks.Error(new TDAdEvent(adType, "failed to show", tag));
            else
            {
                if (adType == "REWARD_AD") TDCallbacks.Validated(new TDVideoReward { RewardValid = !UserSkips });
                TDCallbacks.Closed(new TDAdEvent(adType, "closed", tag));
            }
        }

        public static void LoadInterstitial(string tag) { Load("INTERSTITIAL", tag); }
        public static void LoadVideo(string tag) { Load("VIDEO", tag); }
        public static void LoadRewardedVideo(string tag) { Load("REWARD_AD", tag); }
        public static void LoadMoreApps() { Load("MORE_APPS", "default"); }
        public static void RequestBanner(TDMBannerSize size) { Load("BANNER", "default"); }

        public static bool IsInterstitialReady(string tag = "default") { return ready.Contains("INTERSTITIAL"); }
        public static bool IsVideoReady(string tag) { return ready.Contains("VIDEO"); }
        public static bool IsRewardedVideoReady(string tag) { return ready.Contains("REWARD_AD"); }
        public static bool IsMoreAppsReady() { return ready.Contains("MORE_APPS"); }

        public static void ShowInterstitial(string tag = "default") { Show("INTERSTITIAL", tag); }
        public static void ShowVideo(string tag = "default") { Show("VIDEO", tag); }
        public static void ShowRewardVideo(string tag = "default") { Show("REWARD_AD", tag); }
        public static void ShowMoreApps() { Show("MORE_APPS", "default"); }

        public static void ShowBanner(TDBannerPosition position) { }
        public static void HideBanner() { }
        public static TDNativeAd GetNativeAd(TDNativeAdType type) { return null; }
        public static void LaunchMediationDebugger() { }
        public static void OnApplicationPause(bool paused) { }
    }
}
