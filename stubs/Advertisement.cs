// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad network here. Initialising makes
// every placement ready, and showing an ad prints one line. A shown video plays to its end unless `skipped`
// is set, as when the player skips or closes it; only the tests set it.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }

        public static bool skipped;

        public static void Initialize(string gameId, bool testMode) => isInitialized = true;

        public static bool IsReady(string placementId) => isInitialized;

        public static void Show(string placementId) => Console.WriteLine("Unity Ads: " + placementId + " shown");

        public static void Show(string placementId, ShowOptions options)
        {
            Show(placementId);
            options.resultCallback(skipped ? ShowResult.Skipped : ShowResult.Finished);
        }
    }
}
