/*
 * Contracts that a platform-specific Google Mobile Ads client must implement, one interface per ad
 * format (ad loader, banner, custom native template, interstitial, native express), plus SDK
 * initialization. The banner, interstitial and native express clients share the same five
 * lifecycle events: loaded, failed to load, opening, closed and leaving the application. Clients
 * that create views take either a preset AdPosition or explicit x and y coordinates, through two
 * overloads.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Results arrive through events rather than return values: a failure raises
        /// OnAdFailedToLoad and a loaded custom template ad raises OnCustomNativeTemplateAdLoaded.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
        void LoadAd(AdRequest request);
    }

    public interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;
        /// <summary>
        /// The AdPosition overload places the banner at a preset screen anchor, while the next
        /// overload takes explicit x and y coordinates.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);
        void LoadAd(AdRequest request);
        void ShowBannerView();
        void HideBannerView();
        void DestroyBannerView();
    }

    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();
        /// <summary>
        /// Image assets come back as raw bytes keyed by asset name, while text assets come back as
        /// strings through GetText.
        /// </summary>
        byte[] GetImageByteArray(string key);
        List<string> GetAvailableAssetNames();
        string GetText(string key);
        /// <summary>
        /// The caller reports a click on a named asset, and an impression, through these two calls.
        /// </summary>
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
        /// <summary>
        /// LoadAd returns nothing, so readiness is checked with IsLoaded or learned from OnAdLoaded
        /// or OnAdFailedToLoad before ShowInterstitial is called.
        /// </summary>
        bool IsLoaded();
        void ShowInterstitial();
        void DestroyInterstitial();
    }

    public interface IMobileAdsClient
    {
        /// <summary>
        /// Takes the application id, which is separate from the per-format ad unit ids passed to
        /// the Create methods.
        /// </summary>
        void Initialize(string appId);
    }

    public interface INativeExpressAdClient
    {
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);
        void LoadAd(AdRequest request);
        void ShowNativeExpressAdView();
        void HideNativeExpressAdView();
        void DestroyNativeExpressAdView();
    }
}
