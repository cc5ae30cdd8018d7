// Stand-in for the ad network's SDK (Heyzap). Fetch makes an ad available; Show shows it (prints
// it) and uses it up; a rewarded ad that was shown reports "incentivized_result_complete" to the
// display listener on a later frame.
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public static void Start(string publisherId, int options) { Debug.Log("Ads: started for " + publisherId); }
    }

    internal class Ads
    {
        internal static readonly Ads interstitial = new Ads("interstitial"), video = new Ads("video"), incentivized = new Ads("rewarded video");
        readonly string kind;
        bool available;
        Ads(string kind) { this.kind = kind; }

        internal static void Reset()
        {
            interstitial.available = video.available = incentivized.available = false;
            HZIncentivizedAd.listener = null;
        }
        internal void Fetch() { if (!available) Debug.Log("Ads: " + kind + " ad fetched"); available = true; }
        internal bool IsAvailable() { return available; }
        internal bool Show()
        {
            if (!available) { Debug.Log("Ads: no " + kind + " ad to show"); return false; }
            available = false;
            Debug.Log("Ads: showing a " + kind + " ad");
            return true;
        }
    }

    public static class HZInterstitialAd
    {
        public static void Fetch() { Ads.interstitial.Fetch(); }
        public static bool IsAvailable() { return Ads.interstitial.IsAvailable(); }
        public static void Show() { Ads.interstitial.Show(); }
    }

    public static class HZVideoAd
    {
        public static void Fetch() { Ads.video.Fetch(); }
        public static bool IsAvailable() { return Ads.video.IsAvailable(); }
        public static void Show() { Ads.video.Show(); }
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);
        internal static AdDisplayListener listener;
        public static void Fetch() { Ads.incentivized.Fetch(); }
        public static bool IsAvailable() { return Ads.incentivized.IsAvailable(); }
        public static void Show()
        {
            if (Ads.incentivized.Show())
                Engine.Later(() => { Debug.Log("Ads: rewarded video watched to the end"); listener?.Invoke("incentivized_result_complete", "default"); });
        }
        public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }
    }
}
