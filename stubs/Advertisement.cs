// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad network here. Initialising makes
// every placement ready, and showing an ad prints one line.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode) => isInitialized = true;

        public static bool IsReady(string placementId) => isInitialized;

        public static void Show(string placementId) => Console.WriteLine("Unity Ads: " + placementId + " shown");
    }
}
