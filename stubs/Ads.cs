// Stand-in for the ad services (AdMob, Unity Ads): each call prints that no ad is shown.
using System;

public class AdManagero
{
    public static AdManagero instance = new();

    public void InterstitialAd(string adUnitId)
    {
        Console.WriteLine("no interstitial ad: " + adUnitId);
    }

    public void CallMoneyAds()
    {
        Console.WriteLine("no rewarded ad, no money");
    }
}

public class ServicesManager
{
    public static ServicesManager instance = new();

    public void InitializeAdmob()
    {
        Console.WriteLine("AdMob not started");
    }

    public void InitializeUnityAds()
    {
        Console.WriteLine("Unity Ads not started");
    }
}
