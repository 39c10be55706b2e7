// Stand-in for the ConsoliAds ad SDK, which can't be had here (ad services are not rebuilt): it prints
// each ad it is asked to show, and a configured placement always holds a rewarded video that the
// viewer watches to the end.
using System;
using UnityEngine;

public class ConsoliAds
{
    public static event Action onRewardedVideoAdCompletedEvent;
    static readonly ConsoliAds instance = new ConsoliAds();

    /// <summary>
    /// The configured ad placements; the scripts use 1 for the menu and 2 for the level.
    /// </summary>
    public string[] sceneList = { "Splash", "MainMenu", "Downtown 1" };

    public static ConsoliAds Instance
    {
        get { return instance; }
    }

    public void ShowBanner(int sceneIndex)
    {
        Debug.Log("Ad: banner at placement " + sceneIndex);
    }

    public void ShowInterstitial(int sceneIndex)
    {
        Debug.Log("Ad: interstitial at placement " + sceneIndex);
    }

    public void ShowVideoAd(int sceneIndex)
    {
        Debug.Log("Ad: video at placement " + sceneIndex);
    }

    public bool IsRewardedVideoAvailable(int sceneIndex)
    {
        return sceneIndex >= 0 && sceneIndex < sceneList.Length;
    }

    public void ShowRewardedVideo(int sceneIndex)
    {
        Debug.Log("Ad: rewarded video at placement " + sceneIndex + ", watched to the end");
        if (onRewardedVideoAdCompletedEvent != null)
        {
            onRewardedVideoAdCompletedEvent();
        }
    }
}
