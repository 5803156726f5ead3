// Stand-in for the ad service (a scene object): ads are printed, and every rewarded video counts as watched to its end.
using System;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ShowInterstitial()
    {
        print("[Ads] interstitial ad shown");
    }

    public void ShowRewardedVideo(Action onReward)
    {
        print("[Ads] rewarded video watched");
        if (onReward != null)
        {
            onReward();
        }
    }
}
