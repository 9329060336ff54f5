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

    /// <summary>
    /// onFinished runs only when the player watched the video to its end, not when it was skipped or
    /// closed early.
    /// </summary>
    public void ShowRewardedAd(System.Action onFinished = null)
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", new ShowOptions
            {
                resultCallback = result => { if (result == ShowResult.Finished && onFinished != null) onFinished(); }
            });
        }
    }
}
