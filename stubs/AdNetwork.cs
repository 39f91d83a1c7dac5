// Stand-in for the AdNetwork ad plugin: ad requests are logged, no ad is shown.
using UnityEngine;

public static class AdNetwork
{
    public static void showAdMobInterstitial() { Debug.Log("AdNetwork: AdMob interstitial requested"); }
    public static void Chartboost_Interstitial_Show() { Debug.Log("AdNetwork: Chartboost interstitial requested"); }
    public static void Game_Over_Pause_Ads() { Debug.Log("AdNetwork: pause interstitial requested"); }
    public static string rateUsLink() => "market://details?id=com.lansavio.example";
    public static string moreAppsLink() => "market://search?q=pub:Lansavio";
}
