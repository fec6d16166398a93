// Stand-ins for the ad, analytics, contact and billing SDKs (StartApp, AdMob, YunBu, LorroFen and
// its Umeng level ids). Nothing is shown or sent: each call prints what it would show or send.
// Billing always answers unpaid, unless a test's own call sets it to paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public enum BannerType { AUTOMATIC }
        public enum BannerPosition { BOTTOM }

        public static void addBanner(BannerType type, BannerPosition position) { Debug.Log("[StartApp] banner " + type + " " + position); }
        public static void loadAd() { Debug.Log("[StartApp] load interstitial"); }
        public static void showAd() { Debug.Log("[StartApp] show interstitial"); }
    }
}

public static class AdNetworkControl
{
    public enum AdNetwork { Startapp, Admob }

    public static AdNetwork DefaultAdNetwork = AdNetwork.Startapp;
}

public static class AdmobControl
{
    public static void ShowBanner() { Debug.Log("[AdMob] banner"); }
    public static void ShowInsterstitial() { Debug.Log("[AdMob] show interstitial"); }
}

public class YunBuAdManager
{
    public static readonly YunBuAdManager Instance = new YunBuAdManager();

    public void ShowBanner(int position, string place) { Debug.Log("[YunBu] banner " + position + " " + place); }

    public void ShowInterstitial(string place, bool gift, Action<int> onShown)
    {
        Debug.Log("[YunBu] interstitial " + place);
        onShown?.Invoke(1);
    }
}

public static class LorroFenUmengId
{
    public static string CurLevelId { get { return "level_" + PlayerPrefs.GetInt("ToLevel"); } }
}

public class LorroFenAdManager
{
    public const string GameVersion = "1.0.0";
    public static readonly LorroFenAdManager Instance = new LorroFenAdManager();

    /// <summary>Settings: the server switches that are turned off, and whether a video is ready.</summary>
    public readonly HashSet<string> SwitchesOff = new HashSet<string>();
    public bool VideoReady;

    bool paid;

    /// <summary>Only a test's own call may make billing answer paid.</summary>
    public void SetBillingPaidForTest(bool value) { paid = value; }

    public void GetAppVersionName() { PlayerData.VersionName = GameVersion; }
    public bool CanShowSwich(string name) { return !SwitchesOff.Contains(name); }
    public bool HaveVideo(string place) { return VideoReady; }

    public void PlayLorroFenVideo(int type, string place, Action<int> onSuccess, Action<int> onFail)
    {
        Debug.Log("[LorroFen] video " + place);
        onSuccess(1);
    }

    public void ShowInterstitial(string place, bool gift = false, Action<int> onShown = null)
    {
        Debug.Log("[LorroFen] interstitial " + place);
        onShown?.Invoke(1);
    }

    public void ShowExit(bool second = false) { Debug.Log(second ? "[LorroFen] second exit dialog" : "[LorroFen] exit dialog"); }
    public void ShowToast(string message) { Debug.Log("[LorroFen] toast " + message); }
    public void SkipQQ(string qq) { Debug.Log("[LorroFen] open QQ " + qq); }
    public void OpenEmail() { Debug.Log("[LorroFen] open e-mail"); }
    public void CallPhone(string number) { Debug.Log("[LorroFen] call " + number); }
    public void HideBanner() { Debug.Log("[LorroFen] hide banner"); }
    public void FinishLevel(string levelId) { Debug.Log("[LorroFen] finish " + levelId); }
    public void FailLevel(string levelId) { Debug.Log("[LorroFen] fail " + levelId); }

    public void Pay(string productId, Action<string> onPaid)
    {
        Debug.Log("[LorroFen] billing " + productId + ": " + (paid ? "paid" : "unpaid"));
        if (paid) onPaid(productId);
    }
}
