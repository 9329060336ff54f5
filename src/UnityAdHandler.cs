using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows Unity Ads videos: a video ad between screens and the rewarded video that BikeScreenHandler
/// and TimerHandler offer.
/// </summary>
public class UnityAdHandler : MonoBehaviour {

    public void ShowAd()
    {
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
        }
    }

    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo");
        }
    }
}
