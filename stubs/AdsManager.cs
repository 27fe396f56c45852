// Stand-in for the AdsManager ad-mediation plug-in, an ad service: it keeps the ids it is given, shows
// no ad and prints one line for each call, with the network and the id or position it would use.
using System;

public class AdsManager
{
    static AdsManager shared;
    public string admobBannerID, admobIntertitialID, UnityAdsId, HeyzapPublisherID;
    public bool showBannerAtTop;

    public static AdsManager SharedObject()
    {
        if (shared == null)
        {
            shared = new AdsManager();
        }
        return shared;
    }

    static void Say(string what)
    {
        Console.WriteLine("AdsManager: " + what);
    }

    public void Initialize()
    {
        Say("initialized for AdMob " + admobBannerID + " and " + admobIntertitialID + ", Unity Ads " + UnityAdsId
            + ", Heyzap " + HeyzapPublisherID);
    }

    public void ShowBanner()
    {
        Say("AdMob banner " + admobBannerID + " shown at the " + (showBannerAtTop ? "top" : "bottom"));
    }

    public void HideBanner()
    {
        Say("AdMob banner " + admobBannerID + " hidden");
    }

    public void ShowAdmobInterstitial()
    {
        Say("AdMob interstitial " + admobIntertitialID + " shown");
    }

    public void HideAdmobInterstitial()
    {
        Say("AdMob interstitial " + admobIntertitialID + " hidden");
    }

    public void ShowChartboostInterstitial()
    {
        Say("Chartboost interstitial shown");
    }

    public void ShowLeadboltInterstitial()
    {
        Say("Leadbolt interstitial shown");
    }

    public void ShowHeyzapInterstitial()
    {
        Say("Heyzap interstitial " + HeyzapPublisherID + " shown");
    }

    public void ShowUnityADS()
    {
        Say("Unity Ads " + UnityAdsId + " shown");
    }
}
