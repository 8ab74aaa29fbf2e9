// Stand-in for the ad SDKs (TrimcoSDK, ZallalinSDK, AdmobAd): not rebuilt, they show nothing
// and print one line for each call.
using UnityEngine;

public class TrimcoSDK
{
    static TrimcoSDK instance;
    int priority;

    public static TrimcoSDK Instance() { return instance ?? (instance = new TrimcoSDK()); }

    public void change_priority(int p)
    {
        priority = p;
        Debug.Log("[ads] TrimcoSDK priority " + p);
    }

    public void ShowInterstisialAdmob()
    {
        Debug.Log("[ads] TrimcoSDK interstitial (priority " + priority + ") — nothing shown");
    }
}

public class ZallalinSDK
{
    static ZallalinSDK instance;
    int priority;

    public static ZallalinSDK Instance() { return instance ?? (instance = new ZallalinSDK()); }

    public void change_priority(int p)
    {
        priority = p;
        Debug.Log("[ads] ZallalinSDK priority " + p);
    }

    public void ShowInterstisialAdmob(string place)
    {
        Debug.Log("[ads] ZallalinSDK interstitial '" + place + "' (priority " + priority + ") — nothing shown");
    }
}

public class AdmobAd
{
    static AdmobAd instance;

    public static AdmobAd Instance() { return instance ?? (instance = new AdmobAd()); }

    public void HideBannerAd()
    {
        Debug.Log("[ads] AdmobAd hide banner — no banner shown");
    }
}
