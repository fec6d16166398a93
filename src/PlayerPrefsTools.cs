using UnityEngine;
using System;

/// <summary>
/// PlayerData's daily dates and remaining counts, stored in PlayerPrefs. A missing date reads as a
/// day long past.
/// </summary>
public static class PlayerPrefsTools {

    public static DateTime LastRecoredResurgenceDate { get { return GetDate("LastRecoredResurgenceDate"); } }
    public static DateTime LastRecoredGoIntoGameDate { get { return GetDate("LastRecoredGoIntoGameDate"); } }
    public static DateTime LastRecoredRewardDate { get { return GetDate("LastRecoredRewardDate"); } }
    public static DateTime LastRecoredDemoDate { get { return GetDate("LastRecoredDemoDate"); } }
    public static DateTime LastRecoredFreeGoldDate { get { return GetDate("LastRecoredFreeGoldDate"); } }
    public static DateTime LastRecoredCoinsResurgenceDate { get { return GetDate("LastRecoredCoinsResurgenceDate"); } }
    public static DateTime LastRecoredAchievementDate { get { return GetDate("LastRecoredAchievementDate"); } }
    public static DateTime LastRecoredSignedPanelDate { get { return GetDate("LastRecoredSignedPanelDate"); } }
    public static DateTime LastRecoredSignedDate { get { return GetDate("LastRecoredSignedDate"); } }

    public static void RecordResurgenceDateTime() { RecordDate("LastRecoredResurgenceDate"); }
    public static void RecordGoIntoTime() { RecordDate("LastRecoredGoIntoGameDate"); }
    public static void RecordRewardDateTime() { RecordDate("LastRecoredRewardDate"); }
    public static void RecordDemoDateTime() { RecordDate("LastRecoredDemoDate"); }
    public static void RecordFreeGoldTime() { RecordDate("LastRecoredFreeGoldDate"); }
    public static void RecordCoinsResurgenceTime() { RecordDate("LastRecoredCoinsResurgenceDate"); }
    public static void RecordAchievementTime() { RecordDate("LastRecoredAchievementDate"); }
    public static void RecordSigndePanelTime() { RecordDate("LastRecoredSignedPanelDate"); }
    public static void RecordSignedTime() { RecordDate("LastRecoredSignedDate"); }

    public static int RemainingResurgenceTimes { get { return PlayerPrefs.GetInt("RemainingResurgenceTimes"); } }
    public static int RemainingRewardsTimes { get { return PlayerPrefs.GetInt("RemainingRewardsTimes"); } }
    public static int RemainingDemoTimes { get { return PlayerPrefs.GetInt("RemainingDemoTimes"); } }
    public static int RemainingFreeGoldTimes { get { return PlayerPrefs.GetInt("RemainingFreeGoldTimes"); } }
    public static int CoinsResurgenceTimes { get { return PlayerPrefs.GetInt("CoinsResurgenceTimes"); } }
    public static int RemainingAchievementTimes { get { return PlayerPrefs.GetInt("RemainingAchievementTimes"); } }
    public static int RemainingSignedPanelTimes { get { return PlayerPrefs.GetInt("RemainingSignedPanelTimes"); } }

    public static void SetRemainingResurgenceTimes(int times) { SetTimes("RemainingResurgenceTimes", times); }
    public static void SetRemainingRewardsTimes(int times) { SetTimes("RemainingRewardsTimes", times); }
    public static void SetRemainingDemoTimes(int times) { SetTimes("RemainingDemoTimes", times); }
    public static void SetRemainingFreeGoldTimes(int times) { SetTimes("RemainingFreeGoldTimes", times); }
    public static void SetCoinsResurgenceTimes(int times) { SetTimes("CoinsResurgenceTimes", times); }
    public static void SetAchievementTimes(int times) { SetTimes("RemainingAchievementTimes", times); }
    public static void SetSignedPanelTimes(int times) { SetTimes("RemainingSignedPanelTimes", times); }

    static DateTime GetDate(string key)
    {
        long ticks;
        return long.TryParse(PlayerPrefs.GetString(key), out ticks) ? new DateTime(ticks) : DateTime.MinValue;
    }

    static void RecordDate(string key)
    {
        PlayerPrefs.SetString(key, DateTime.Now.Ticks.ToString());
        PlayerPrefs.Save();
    }

    static void SetTimes(string key, int times)
    {
        PlayerPrefs.SetInt(key, times);
        PlayerPrefs.Save();
    }
}
