/*
 * Holds per-day allowances for revives, rewards, demos, free gold, achievements and the sign-in
 * panel, plus a coin-revive count, win and fail totals and a sign-in streak, all mirrored to
 * PlayerPrefs through PlayerPrefsTools. On first access, Instace creates a persistent GameObject
 * and runs Init. Init either reloads the saved counts when the stored revive date is today, or
 * resets every daily date and count to the limits. The Success methods then change one count and
 * save it at once. The Can properties read the in-memory copies. Dates are compared only by local
 * year, month and day.
 */
using UnityEngine;
using System;

public class PlayerData : MonoBehaviour {
    //每天复活最大次数
    public const int DAY_RESURGENCE_TIMESA = 3;
    //每天奖励最大次数
    public const int DAY_REWARDS_TIMES = 5;
    //每天试玩最大次数
    public const int DAY_DEMO_TIMES = 1;
    //每天免费获取金币最大次数
    public const int DAY_FREEGOLD_TIMES = 3;
    //免费获取金币冷却时间
    public const int DAY_FREE_GOLD_COOL_TIME = 15 * 60;
    //每天可硬币复活最大次数
    public const int DAY_COINSRESURGENCE_TIMES = 0;
    //每天获取成就的最大次数
    public const int DAY_ACHIEVEMENT_TIMES = 1;
    //每天获取签到的最大次数
    public const int DAY_SIGNPANEL_TIMES = 1;
    //玩家金币初始值
    public const int PlayerCoins = 200;

    public static string VersionName = string.Empty;
    //剩余复活次数
    private int _resurgenceTimes;
    //curLevelInde
    private int _curLevelIndex;
    //剩余奖励次数
    private int _rewardsTiimes;
    //剩余试玩次数
    private int _demoTimes;
    //剩余免费获取金币次数
    private int _freeGoldTimes;
    //剩余可硬币复活次数
    private int _coinResurgenceTimes;
    //剩余成就次数
    private int _achievementTimes;
    //总成功次数
    private int _sumSuccessTimes;
    //总失败次数
    private int _sumFailTimes;
    //签到总次数
    private int _sumSignedNum;
    //签到剩余次数
    private int _signedPanelTimes;
    //getCoins
    public int BackCoins()
    {
        // GetInt returns 0 when MyCoins has never been saved.
        return PlayerPrefs.GetInt("MyCoins");
    }
    //GetUserLevel
    public int GetUserLeveCount()
    {
        // Reads the same ToLevel key as GameManager.curLevel, and gives 0 when it is unset.
        return PlayerPrefs.GetInt("ToLevel");
    }
    //GetCar
    public int GetNowChooseCar()
    {
        return PlayerPrefs.GetInt("MyCar");
    }



    public void GameWin()
    {
        // The scene must contain an object named Cube with a BoxCollider; otherwise this line
        // throws and no coins are added.
        GameObject.Find("Cube").GetComponent<BoxCollider>().isTrigger = false;
        // Each win adds 100 to the saved balance.
        PlayerPrefs.SetInt("MyCoins", BackCoins() + 100);
        Debug.Log(BackCoins());
        PlayerPrefs.Save();
    }


    /// <summary>
    /// True only when the last sign-in was yesterday. The sign-in streak reads this date.
    /// </summary>
    private bool IsPreSignedDay
    {
        get
        {
            DateTime lastDateTime = PlayerPrefsTools.LastRecoredSignedDate;
            // Only the date parts are compared, so any time yesterday counts. For example, a last
            // sign-in at 23:59 yesterday with the time now 00:01 gives true.
            DateTime targetTime = DateTime.Now.AddDays(-1);
            if (lastDateTime.Year == targetTime.Year && lastDateTime.Month == targetTime.Month && lastDateTime.Day == targetTime.Day)
            {
                return true;
            }
            return false;
        }
    }

    public bool IsNewGoIntoGameDay
    {
        get
        {
            DateTime lastDateTime = PlayerPrefsTools.LastRecoredGoIntoGameDate;
            // True when the stored entry date differs from today in year, month or day. Init
            // refreshes that date only in its new-day branch, and the revive date chooses that
            // branch.
            if (lastDateTime.Year != DateTime.Now.Year || lastDateTime.Month != DateTime.Now.Month || lastDateTime.Day != DateTime.Now.Day)
            {
                return true;
            }
            return false;
        }
    }
    //是否同一天的
    private bool IsSameResurgenceDay
    {
        get
        {
            // This one date decides in Init whether all saved daily counts are reloaded or reset.
            DateTime lastDateTime = PlayerPrefsTools.LastRecoredResurgenceDate;
            if (lastDateTime.Year == DateTime.Now.Year && lastDateTime.Month == DateTime.Now.Month && lastDateTime.Day == DateTime.Now.Day)
            {
                return true;
            }
            return false;
        }
    }

    private bool IsSameRewardDay
    {
        get
        {
            // Like the other same-day checks, this compares year, month and day on the local
            // clock, so the time of day never matters.
            DateTime lastDateTime = PlayerPrefsTools.LastRecoredRewardDate;
            if (lastDateTime.Year == DateTime.Now.Year && lastDateTime.Month == DateTime.Now.Month && lastDateTime.Day == DateTime.Now.Day)
            {
                return true;
            }
            return false;
        }
    }

    private bool IsSameDemoDay
    {
        get
        {
            DateTime lastDateTime = PlayerPrefsTools.LastRecoredDemoDate;
            if (lastDateTime.Year == DateTime.Now.Year && lastDateTime.Month == DateTime.Now.Month && lastDateTime.Day == DateTime.Now.Day)
            {
                return true;
            }
            return false;
        }
    }

    private bool IsSameFreeGoldDay
    {
        get
        {
            DateTime lastDateTime = PlayerPrefsTools.LastRecoredFreeGoldDate;
            if (lastDateTime.Year == DateTime.Now.Year && lastDateTime.Month == DateTime.Now.Month && lastDateTime.Day == DateTime.Now.Day)
            {
                return true;
            }
            return false;
        }
    }

    private bool IsSameCoinsResurgeceDay
    {
        get
        {
            DateTime lastDateTime = PlayerPrefsTools.LastRecoredCoinsResurgenceDate;
            if (lastDateTime.Year == DateTime.Now.Year && lastDateTime.Month == DateTime.Now.Month && lastDateTime.Day == DateTime.Now.Day)
            {
                return true;
            }
            return false;
        }
    }

    private bool IsSameAchievementDay
    {
        get
        {
            DateTime lastDateTime = PlayerPrefsTools.LastRecoredAchievementDate;
            if (lastDateTime.Year == DateTime.Now.Year && lastDateTime.Month == DateTime.Now.Month && lastDateTime.Day == DateTime.Now.Day)
            {
                return true;
            }
            return false;
        }
    }

    private bool IsSameSignedPaneltDay
    {
        get
        {
            DateTime lastDateTime = PlayerPrefsTools.LastRecoredSignedPanelDate;
            if (lastDateTime.Year == DateTime.Now.Year && lastDateTime.Month == DateTime.Now.Month && lastDateTime.Day == DateTime.Now.Day)
            {
                return true;
            }
            return false;
        }
    }
    //是否有复活次数
    public bool CanResurgence
    {
        get
        {
            // The Can properties read fields that Init loaded once, so a saved count changed
            // outside this class is not seen by the live instance.
            if (_resurgenceTimes > 0)
            {
                return true;
            }
            return false;
        }
    }

    public bool CanReward
    {
        get
        {
            if (_rewardsTiimes > 0)
            {
                return true;
            }
            return false;
        }
    }

    public bool CanDemo
    {
        get
        {
            if (_demoTimes > 0)
            {
                return true;
            }
            return false;
        }
    }

    public bool CanCoinsResurgence
    {
        get
        {
            // Offered only when no free revives are left and the "MyCoins" balance covers the
            // current cost.
            if ( _resurgenceTimes ==0&&PlayerPrefs.GetInt("MyCoins") >= CoinsNeedResurgence())
            {
                return true;
            }
            return false;
        }
    }

    public int CoinsNeedResurgence()
    {
        // The cost rises by 100 for each coin revive counted under the PlayerPrefs key
        // CoinsResurgenceTimes: a count of 0 costs 100, and a count of 2 costs 300.
        return 100 + PlayerPrefs.GetInt("CoinsResurgenceTimes") * 100;
    }

    public bool CanFreeGold
    {
        get
        {
            if (_freeGoldTimes > 0)
            {
                return true;
            }
            return false;
        }
    }

    public bool CanAchievement
    {
        get
        {
            if (_achievementTimes > 0)
            {
                return true;
            }
            return false;
        }
    }

    public bool CanSignedPanel
    {
        get
        {
            if (_signedPanelTimes > 0)
            {
                return true;
            }
            return false;
        }
    }

    public int CurLevelIndex
    {
        get
        {
            return _curLevelIndex;
        }
    }

    private static PlayerData _instance = null;
    /// <summary>
    /// Together with the second null check, the lock ensures that concurrent first calls create
    /// only one instance.
    /// </summary>
    private static readonly object _lock = new object();
    public static PlayerData Instace
    {
        get
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        // Created on demand instead of being placed in a scene. DontDestroyOnLoad
                        // keeps the counts across scene loads, and Init runs straight after
                        // AddComponent so the counts are loaded before the caller reads them.
                        GameObject go = new GameObject("(SingleTon)PlayerData");
                        _instance = go.AddComponent<PlayerData>();
                        DontDestroyOnLoad(go);
                        _instance.Init();
                    }
                }
            }
            return _instance;
        }
    }

    private void Init()
    {
        // Both branches below overwrite every one of these starting values.
        _resurgenceTimes = DAY_RESURGENCE_TIMESA;
        _rewardsTiimes = DAY_REWARDS_TIMES;
        _demoTimes = DAY_DEMO_TIMES;
        _freeGoldTimes = DAY_FREEGOLD_TIMES;
        _coinResurgenceTimes = DAY_COINSRESURGENCE_TIMES;
        _achievementTimes = DAY_ACHIEVEMENT_TIMES;
        _signedPanelTimes = DAY_SIGNPANEL_TIMES;

        // Same revive date: the saved counts are reused. Otherwise every daily date is recorded
        // again and every count is reset.
        if (IsSameResurgenceDay)
        {
            // These counts were saved by the Success methods earlier the same day.
            _resurgenceTimes = PlayerPrefsTools.RemainingResurgenceTimes;
            _rewardsTiimes = PlayerPrefsTools.RemainingRewardsTimes;
            _demoTimes = PlayerPrefsTools.RemainingDemoTimes;
            _freeGoldTimes = PlayerPrefsTools.RemainingFreeGoldTimes;
            _coinResurgenceTimes = PlayerPrefsTools.CoinsResurgenceTimes;
            _achievementTimes = PlayerPrefsTools.RemainingAchievementTimes;
            _signedPanelTimes = PlayerPrefsTools.RemainingSignedPanelTimes;

        }
        else
        {
            //记录日期
            PlayerPrefsTools.RecordResurgenceDateTime();
            PlayerPrefsTools.RecordRewardDateTime();
            PlayerPrefsTools.RecordDemoDateTime();
            PlayerPrefsTools.RecordFreeGoldTime();
            PlayerPrefsTools.RecordCoinsResurgenceTime();
            PlayerPrefsTools.RecordAchievementTime();
            PlayerPrefsTools.RecordGoIntoTime();
            // The Signed key is reset to 0 only here, when a new day begins.
            PlayerPrefs.SetInt("Signed",0);
            PlayerPrefsTools.RecordSigndePanelTime();
            //记录次数
            PlayerPrefsTools.SetRemainingResurgenceTimes(DAY_RESURGENCE_TIMESA);
            // For a new day, the daily limits are written first; the block below reads them back,
            // so the fields end up equal to the constants.
            PlayerPrefsTools.SetRemainingRewardsTimes(DAY_REWARDS_TIMES);
            PlayerPrefsTools.SetRemainingDemoTimes(DAY_DEMO_TIMES);
            PlayerPrefsTools.SetRemainingFreeGoldTimes(DAY_FREEGOLD_TIMES);
            PlayerPrefsTools.SetCoinsResurgenceTimes(DAY_COINSRESURGENCE_TIMES);
            PlayerPrefsTools.SetAchievementTimes(DAY_ACHIEVEMENT_TIMES);
            PlayerPrefsTools.SetSignedPanelTimes(DAY_SIGNPANEL_TIMES);

            _resurgenceTimes = PlayerPrefsTools.RemainingResurgenceTimes;
            _rewardsTiimes = PlayerPrefsTools.RemainingRewardsTimes;
            _demoTimes = PlayerPrefsTools.RemainingDemoTimes;
            _freeGoldTimes = PlayerPrefsTools.RemainingFreeGoldTimes;
            _coinResurgenceTimes = PlayerPrefsTools.CoinsResurgenceTimes;
            _achievementTimes = PlayerPrefsTools.RemainingAchievementTimes;
            _signedPanelTimes = PlayerPrefsTools.RemainingSignedPanelTimes;
        }
    }

    public void ResurgenceSuccess()
    {
        // The new count is saved at once, so a restart on the same day resumes from it. Once it
        // reaches 0 or goes below, CanResurgence reports none left.
        _resurgenceTimes--;
        PlayerPrefsTools.SetRemainingResurgenceTimes(_resurgenceTimes);
    }

    public void RewardSuccess()
    {
        _rewardsTiimes--;
        PlayerPrefsTools.SetRemainingRewardsTimes(_rewardsTiimes);
    }

    public void DemoSuccess()
    {
        _demoTimes--;
        PlayerPrefsTools.SetRemainingDemoTimes(_demoTimes);
    }

    public void FreeGoldSuccess()
    {
        _freeGoldTimes--;
        PlayerPrefsTools.SetRemainingFreeGoldTimes(_freeGoldTimes);
    }

    public void CoinsResurgenceSuccess()
    {
        // Unlike the other counts, this one counts uses upward from DAY_COINSRESURGENCE_TIMES,
        // which is 0, and a new day resets it to 0.
        _coinResurgenceTimes++;
        PlayerPrefsTools.SetCoinsResurgenceTimes(_coinResurgenceTimes);
    }

    public void AchievementSuccess()
    {
        _achievementTimes--;
        PlayerPrefsTools.SetAchievementTimes(_achievementTimes);
    }

    public void SignedPanelSuccess()
    {
        _signedPanelTimes--;
        PlayerPrefsTools.SetSignedPanelTimes(_signedPanelTimes);
    }

    public void ToatalWinSuccess()
    {
        // Totals live only in PlayerPrefs. The field is reloaded before each increment, so a value
        // left from an earlier call is never used.
        _sumSuccessTimes = PlayerPrefs.GetInt("SumSuccessTimes",0);
        _sumSuccessTimes++;
        PlayerPrefs.SetInt("SumSuccessTimes", _sumSuccessTimes);
        PlayerPrefs.Save();
    }

    public void TotalFailSucess()
    {
        // Same reload-increment-save pattern as the win total, under SumFailTimes.
        _sumFailTimes = PlayerPrefs.GetInt("SumFailTimes",0);
        _sumFailTimes++;
        PlayerPrefs.SetInt("SumFailTimes", _sumFailTimes);
        PlayerPrefs.Save();
    }

    public void TotalSignedSucess()
    {
        // If the last sign-in was not yesterday, the streak starts again at 1.
        if (!IsPreSignedDay)
        {
            // A second sign-in on the same day also lands here, because the last date is today
            // rather than yesterday, so the streak drops back to 1.
            PlayerPrefs.SetInt("SignedNum", 0);
            _sumSignedNum = 1;
            PlayerPrefs.SetInt("SignedNum", _sumSignedNum);
            PlayerPrefs.Save();
        }
        else
        {
            // Continuing streak: for example, a stored 3 becomes 4.
            _sumSignedNum = PlayerPrefs.GetInt("SignedNum", 0);
            _sumSignedNum++;
            PlayerPrefs.SetInt("SignedNum", _sumSignedNum);
            PlayerPrefs.Save();
        }
        // The date is recorded after the check, so IsPreSignedDay in this call still sees the
        // previous sign-in.
        PlayerPrefsTools.RecordSignedTime();
    }

    public void RestartSignNum()
    {
        _sumSignedNum = PlayerPrefs.GetInt("SignedNum", 0);
        // A streak of 7 or more goes back to 0; below 7 nothing changes.
        if (_sumSignedNum >= 7)
        { 
            PlayerPrefs.SetInt("SignedNum", 0);
            PlayerPrefs.Save();
        }
    }

    public void SetCurLevelIndex(int levelIndex)
    {
        // Kept in memory only; it is not saved and starts at 0 on each launch.
        _curLevelIndex = levelIndex;
    }

    public static int ConvertDateTimeToTimeStamp(DateTime time)
    {
        // The epoch is shifted into local time, so subtracting it from a local time gives Unix
        // seconds. For example, in UTC+8, local 08:00:10 on the epoch day gives 10.
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // TotalSeconds is truncated toward zero by the cast to int.
        return (int)(time - startTime).TotalSeconds;
    }

    public static int GetTimeNowTimeStamp()
    {
        // Uses the local clock, which matches the local epoch above.
        return ConvertDateTimeToTimeStamp(DateTime.Now);
    }
}
