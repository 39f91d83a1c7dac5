/*
 * Contracts for the Google Mobile Ads client objects, one per ad format, that the API layer calls
 * into. The banner, interstitial and native express clients share one pattern: create the ad for
 * an ad unit id, LoadAd with an AdRequest, then raise loaded, failed, opening, closed and
 * leaving-application events, and show, hide or destroy it. The ad loader reports custom native
 * template ads through an event, and IMobileAdsClient only initializes with an app id.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {

	/// <summary>
	/// Loads native ads; results come back through OnCustomNativeTemplateAdLoaded or
	/// OnAdFailedToLoad, not as a return value.
	/// </summary>
	public interface IAdLoaderClient {
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
		void LoadAd(AdRequest request);
	}

	public interface IBannerClient {
		event EventHandler<EventArgs> OnAdLoaded;
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event EventHandler<EventArgs> OnAdOpening;
		event EventHandler<EventArgs> OnAdClosed;
		event EventHandler<EventArgs> OnAdLeavingApplication;
		/// <summary>
		/// Two placements: an AdPosition anchor such as TopLeft, or explicit x and y coordinates.
		/// </summary>
		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
		void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);
		void LoadAd(AdRequest request);
		void ShowBannerView();
		void HideBannerView();
		void DestroyBannerView();
	}

	/// <summary>
	/// Reads a loaded template ad by asset key: names come from GetAvailableAssetNames, images as
	/// raw bytes, text as strings; PerformClick and RecordImpression report user interaction.
	/// </summary>
	public interface ICustomNativeTemplateClient {
		string GetTemplateId();
		byte[] GetImageByteArray(string key);
		List<string> GetAvailableAssetNames();
		string GetText(string key);
		void PerformClick(string assetName);
		void RecordImpression();
	}

	public interface IInterstitialClient {
		event EventHandler<EventArgs> OnAdLoaded;
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event EventHandler<EventArgs> OnAdOpening;
		event EventHandler<EventArgs> OnAdClosed;
		event EventHandler<EventArgs> OnAdLeavingApplication;
		void CreateInterstitialAd(string adUnitId);
		void LoadAd(AdRequest request);
		/// <summary>
		/// Lets callers check that an ad has loaded before calling ShowInterstitial.
		/// </summary>
		bool IsLoaded();
		void ShowInterstitial();
		void DestroyInterstitial();
	}

	public interface IMobileAdsClient {
		void Initialize(string appId);
	}

	public interface INativeExpressAdClient {
		event EventHandler<EventArgs> OnAdLoaded;
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event EventHandler<EventArgs> OnAdOpening;
		event EventHandler<EventArgs> OnAdClosed;
		event EventHandler<EventArgs> OnAdLeavingApplication;
		/// <summary>
		/// Same two placement overloads as the banner client: anchored by AdPosition or placed at x
		/// and y.
		/// </summary>
		void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);
		void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);
		void LoadAd(AdRequest request);
		void ShowNativeExpressAdView();
		void HideNativeExpressAdView();
		void DestroyNativeExpressAdView();
	}
}
