// Stand-in for the ad SDK's Unity wrapper: MmediaAd and MmediaAdAgent (global namespace); not the
// SDK. No ad is ever loaded or shown, so none of MmediaAdAgent's events is ever raised; the
// requests are written to the log.
using System;
using UnityEngine;

public class MmediaAd
{
    public enum BannerAdType
    {
        STANDARD,
    }

    public enum AdLayout
    {
        BOTTOM = 1,
    }

    private static MmediaAd s_instance;

    private MmediaAd() { }

    public static MmediaAd Instance()
    {
        return s_instance ?? (s_instance = new MmediaAd());
    }

    public void LoadInterstitialAd(bool showWhenLoaded)
    {
        Debug.Log("MmediaAd: interstitial requested (the stand-in shows no ads)");
    }

    public void LoadBannerAd(BannerAdType type, AdLayout layout, int offsetX, int offsetY, bool showWhenLoaded)
    {
        Debug.Log("MmediaAd: banner requested (the stand-in shows no ads)");
    }

    public void DestroyBannerAd() { }
}

public class MmediaAdAgent : MonoBehaviour
{
    public static event Action OnReceiveAd;
    public static event Action<string> OnFailedToReceiveAd;
    public static event Action OnPresentScreen;
    public static event Action OnDismissScreen;
    public static event Action OnLeaveApplication;

    public static event Action OnReceiveAdInterstitial;
    public static event Action<string> OnFailedToReceiveAdInterstitial;
    public static event Action OnPresentScreenInterstitial;
    public static event Action OnDismissScreenInterstitial;
    public static event Action OnLeaveApplicationInterstitial;

    public static event Action OnReceiveAdPrestitial;
    public static event Action<string> OnFailedToReceiveAdPrestitial;
    public static event Action OnPresentScreenPrestitial;
    public static event Action OnDismissScreenPrestitial;
    public static event Action OnLeaveApplicationPrestitial;

    public static event Action OnAdShown;
    public static event Action OnAdHidden;
}
