/*
 * Declares the platform operations on an interstitial ad: create, load, check readiness, show and
 * destroy, plus attaching an in-app purchase listener with an Android key.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	internal interface IGoogleMobileAdsInterstitialClient
	{
		void CreateInterstitialAd(string adUnitId);

		void LoadAd(AdRequest request);

		bool IsLoaded();

		void ShowInterstitial();

		void DestroyInterstitial();
		
		void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
	}
}
