// Stand-in for the Google Mobile Ads plugin's demo script, which the game puts on "Adcalling": no ad network
// here. A request loads one interstitial at once; showing prints one line and uses the loaded one up.
using System;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    bool interstitialLoaded;

    public void RequestInterstitial() => interstitialLoaded = true;

    public void ShowInterstitial()
    {
        Console.WriteLine(interstitialLoaded ? "Interstitial shown" : "Interstitial not loaded yet");
        interstitialLoaded = false;
    }
}
