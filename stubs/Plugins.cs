// Stand-ins of the plug-ins the scripts use, with only the members they call: NGUI's sprite and
// sound volume, the analytics plug-in, the car-physics asset's controller and the mobile ads SDK's
// platform client. None reaches a network: what they are asked goes to the console.
using GoogleMobileAds.Api;
using UnityEngine;

public class UISprite : MonoBehaviour
{
}

public static class NGUITools
{
    public static float soundVolume = 1f;
}

public class GoogleAnalytics
{
    public static GoogleAnalytics instance = new GoogleAnalytics();
    public void LogEvent(string category, string action) => Debug.Log("Analytics event: " + category + " / " + action);
    public void LogScreen(string title) => Debug.Log("Analytics screen: " + title);
}

// The host moves the car; speed (km/h) is worked out each frame from how far it went.
public class RCCCarControllerV2 : MonoBehaviour
{
    public float speed;
    Vector3 lastPosition;

    void Awake()
    {
        lastPosition = transform.position;
    }

    void Update()
    {
        if (Time.deltaTime > 0) speed = Vector3.Distance(transform.position, lastPosition) / Time.deltaTime * 3.6f;
        lastPosition = transform.position;
    }
}

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }
}

namespace GoogleMobileAds.Common
{
    // Keeps and logs each change of its banner's and interstitial's state; no purchase is ever reported.
    internal class StandInAdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        internal string banner, interstitial;
        internal IInAppPurchaseListener listener;

        void Banner(string state, bool needsView = true)
        {
            if (banner == state || needsView && (banner == null || banner == "destroyed")) return;
            banner = state;
            Debug.Log("Ads: banner " + state);
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) => Banner("created", false);
        void IGoogleMobileAdsBannerClient.LoadAd(AdRequest request) => Banner("loaded");
        public void ShowBannerView() => Banner("shown");
        public void HideBannerView() => Banner("hidden");
        public void DestroyBannerView() => Banner("destroyed");

        public void CreateInterstitialAd(string adUnitId) => interstitial = null;

        void IGoogleMobileAdsInterstitialClient.LoadAd(AdRequest request)
        {
            interstitial = "loaded";
            Debug.Log("Ads: interstitial loaded");
        }

        public bool IsLoaded() => interstitial == "loaded";

        public void ShowInterstitial()
        {
            if (!IsLoaded()) return;
            interstitial = "shown";
            Debug.Log("Ads: interstitial shown");
        }

        public void DestroyInterstitial() => interstitial = null;
        public void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey) => this.listener = listener;
    }
}
