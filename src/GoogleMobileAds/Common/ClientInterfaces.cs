/*
 * Contracts that ad clients implement for loading, custom native templates, interstitials and SDK
 * startup. Results come back through standard EventHandler events, while callers drive each ad
 * through the interface methods. IInterstitialClient's methods cover creating, loading, checking,
 * showing and destroying an interstitial.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	public interface IAdLoaderClient
	{
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

		void LoadAd(AdRequest request);
	}

	public interface ICustomNativeTemplateClient
	{
		string GetTemplateId();

		/// <summary>
		/// Image assets come back as raw bytes looked up by asset name, while text assets come back
		/// through GetText.
		/// </summary>
		byte[] GetImageByteArray(string key);

		List<string> GetAvailableAssetNames();

		string GetText(string key);

		void PerformClick(string assetName);

		void RecordImpression();
	}

	public interface IInterstitialClient
	{
		event EventHandler<EventArgs> OnAdLoaded;
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event EventHandler<EventArgs> OnAdOpening;
		event EventHandler<EventArgs> OnAdClosed;
		event EventHandler<EventArgs> OnAdLeavingApplication;

		void CreateInterstitialAd(string adUnitId);

		void LoadAd(AdRequest request);

		bool IsLoaded();

		void ShowInterstitial();

		void DestroyInterstitial();
	}

	public interface IMobileAdsClient
	{
		void Initialize(string appId);
	}
}
