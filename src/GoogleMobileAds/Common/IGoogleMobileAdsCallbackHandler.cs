/*
 * Declares two internal listener contracts: ad lifecycle events from loading through closing and
 * leaving the app, and in-app purchase callbacks that check a product id and report finished
 * purchases.
 */
using UnityEngine;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	internal interface IAdListener
	{
		void FireAdLoaded();

		void FireAdFailedToLoad(string message);

		void FireAdOpened();

		void FireAdClosing();

		void FireAdClosed();

		void FireAdLeftApplication();
	}


	internal interface IInAppPurchaseListener
	{
		void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);
		
		bool FireIsValidPurchase(string sku);
	}
}
