// Stand-in for the Android Native plugin's Google Mobile Ads part (Stan's Assets): the AdMob
// controller. An ad loads at once and raises its events inside the call: loading raises
// OnInterstitialLoaded / OnRewardedVideoLoaded; showing a loaded ad opens it and, for a rewarded
// video watched to its end, raises OnRewarded (the ad unit's reward, "Reward" x1) and then
// OnRewardedVideoAdClosed. Showing an ad that is not loaded does nothing. Nothing is displayed.
using System;
using UnityEngine;

public class AndroidAdMobController : SA.Common.Pattern.Singleton<AndroidAdMobController>
{
    private string interstitialUnitId;
    private string rewardedVideoUnitId;
    private bool interstitialLoaded;
    private bool rewardedVideoLoaded;

    public event Action OnInterstitialLoaded;
    public event Action OnInterstitialOpened;
    public event Action OnRewardedVideoLoaded;
    public event Action OnRewardedVideoAdClosed;
    public event Action<string, int> OnRewarded;

    // The banner ad unit: no banner is ever shown, so it is not kept.
    public void Init(string adUnitId)
    {
    }

    public void SetInterstisialsUnitID(string adUnitId)
    {
        interstitialUnitId = adUnitId;
    }

    public void SetRewardedVideoAdUnitID(string adUnitId)
    {
        rewardedVideoUnitId = adUnitId;
    }

    public void LoadInterstitialAd()
    {
        interstitialLoaded = true;
        Raise(OnInterstitialLoaded);
    }

    public void ShowInterstitialAd()
    {
        if (!interstitialLoaded)
        {
            return;
        }
        interstitialLoaded = false;
        Debug.Log("AdMob interstitial shown (" + interstitialUnitId + ")");
        Raise(OnInterstitialOpened);
    }

    // Loads an interstitial and shows it as soon as it has loaded.
    public void StartInterstitialAd()
    {
        LoadInterstitialAd();
        ShowInterstitialAd();
    }

    public void LoadRewardedVideo()
    {
        rewardedVideoLoaded = true;
        Raise(OnRewardedVideoLoaded);
    }

    public void ShowRewardedVideo()
    {
        if (!rewardedVideoLoaded)
        {
            return;
        }
        rewardedVideoLoaded = false;
        Debug.Log("AdMob rewarded video shown (" + rewardedVideoUnitId + ")");
        if (OnRewarded != null)
        {
            OnRewarded("Reward", 1);
        }
        Raise(OnRewardedVideoAdClosed);
    }

    public void RecordInAppResolution(GADInAppResolution resolution)
    {
        Debug.Log("AdMob in-app resolution: " + resolution);
    }

    private static void Raise(Action handler)
    {
        if (handler != null)
        {
            handler();
        }
    }
}
