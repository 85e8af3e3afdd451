// Stand-in for the Google Mobile Ads SDK's platform interstitial: LoadAd makes it loaded at once;
// ShowInterstitial prints, opens and closes the ad, and leaves it unloaded. Compiled into the game's
// assembly (src/Game.csproj), since it implements the game's IInterstitialClient.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    public class InterstitialClient : IInterstitialClient
    {
        private string adUnitId;
        private bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void CreateInterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowInterstitial()
        {
            Engine.Say("ad", "interstitial " + adUnitId);
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void DestroyInterstitial()
        {
            loaded = false;
        }
    }
}
