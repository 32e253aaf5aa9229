// Stand-in for the game's ad layer, which is not part of these scripts: it shows no ad, logs each
// call and keeps whether the banner is shown and which interstitial was asked for last.
using UnityEngine;

public static class AdsManager
{
    public static bool bannerShown;
    public static string lastInterstitial;

    public static void ShowBanner()
    {
        Debug.Log("ShowBanner");
        bannerShown = true;
    }

    public static void HideBanner()
    {
        Debug.Log("HideBanner");
        bannerShown = false;
    }

    public static void ShowMediationTestSuit()
    {
        Debug.Log("ShowMediationTestSuit");
    }

    public static void ShowInterstitial()
    {
        Interstitial("ShowInterstitial");
    }

    public static void ShowStartAppInterstitial()
    {
        Interstitial("ShowStartAppInterstitial");
    }

    public static void ShowAdmobInterstitial()
    {
        Interstitial("ShowAdmobInterstitial");
    }

    public static void ShowUnityAdmobInterstitial()
    {
        Interstitial("ShowUnityAdmobInterstitial");
    }

    public static void ShowStaticInterstitial()
    {
        Interstitial("ShowStaticInterstitial");
    }

    static void Interstitial(string name)
    {
        Debug.Log(name);
        lastInterstitial = name;
    }
}
