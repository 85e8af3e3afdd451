/*
 * Keeps one interstitial ad for the whole run: the first instance becomes Instance and survives
 * scene loads, Start creates the ad and loads it, and every close loads the next one. SceneLoading
 * shows the ad only when it is loaded, and otherwise does nothing.
 */
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

/// <summary>
/// Shows an interstitial when a scene loads, and loads the next one once it closes.
/// </summary>
public class AdmobController : MonoBehaviour
{
    public static AdmobController Instance;
    public string interstitialId;
    private IInterstitialClient interstitial;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    private void Start()
    {
        interstitial = new InterstitialClient();
        interstitial.CreateInterstitialAd(interstitialId);
        interstitial.OnAdClosed += (sender, args) => interstitial.LoadAd(new AdRequest());
        interstitial.LoadAd(new AdRequest());
    }

    public void SceneLoading()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.ShowInterstitial();
        }
    }
}
