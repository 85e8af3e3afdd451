using System;
using GlobalStatsLib;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded videos through Unity Ads: coins, or the unlock of a drink.
/// </summary>
public class ShowUnityAd : MonoBehaviour
{
    public static ShowUnityAd inst;
    public string gameId;
    public string placementId = "rewardedVideo";

    private void Awake()
    {
        if (inst == null)
        {
            inst = this;
            DontDestroyOnLoad(gameObject);
            Advertisement.Initialize(gameId);
        }
    }

    public void ShowAd()
    {
        Show(() => GlobalStats.Scores += GlobalStats.popMoneyCoins);
    }

    public void ShowAdUnlock(int index)
    {
        Show(() => FindObjectOfType<SelectUI>().UnlockItem(index));
    }

    /// <summary>
    /// The reward comes only for a video watched to the end; otherwise a toast tells of the failure.
    /// </summary>
    private void Show(Action reward)
    {
        if (!Advertisement.IsReady(placementId))
        {
            ShowError();
            return;
        }

        Advertisement.Show(placementId, new ShowOptions
        {
            resultCallback = result =>
            {
                if (result == ShowResult.Finished)
                {
                    reward();
                }
                else
                {
                    ShowError();
                }
            }
        });
    }

    private void ShowError()
    {
        NativeFeatues.inst.ShowLongToast(Localization.inst.GetString("ErrAds"));
    }
}
