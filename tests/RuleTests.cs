/*
 * Checks the save-data rules directly, calling PlayerData, PlayerPrefsTools, GameManager,
 * RankManager and ShopManager after a new player starts, rather than driving levels. The daily
 * counters are tested by writing the stored dates. Today's date keeps the counts, while clearing
 * LastRecoredResurgenceDate after a restart, before PlayerData is read again, gives a new day's
 * counts. The shop test also swaps the current culture for one that uses a comma as the decimal
 * mark, to show the table's dot prices still parse.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>The rules that PlayerData, GameManager, RankManager and ShopManager keep.</summary>
public class RuleTests
{
    [Fact]
    public void DailyCountsComeBackOnTheSameDayAndANewDayResetsThem()
    {
        Play.NewPlayer(0);
        PlayerPrefsTools.RecordResurgenceDateTime();
        PlayerPrefsTools.SetRemainingResurgenceTimes(0);
        PlayerPrefsTools.SetRemainingRewardsTimes(0);
        PlayerPrefsTools.SetRemainingDemoTimes(0);
        PlayerPrefsTools.SetRemainingFreeGoldTimes(0);
        PlayerPrefsTools.SetCoinsResurgenceTimes(4);
        PlayerPrefsTools.SetAchievementTimes(0);
        PlayerPrefsTools.SetSignedPanelTimes(0);
        PlayerData data = PlayerData.Instace;
        // With every counter at zero and today's date recorded, none of the daily actions is
        // allowed.
        Assert.False(data.CanResurgence || data.CanReward || data.CanDemo || data.CanFreeGold || data.CanAchievement || data.CanSignedPanel);
        // A coin revive adds one to CoinsResurgenceTimes, here 4 to 5, even on a day with no free
        // revives left.
        data.CoinsResurgenceSuccess();
        Assert.Equal(5, PlayerPrefsTools.CoinsResurgenceTimes);

        Host.Start();
        PlayerPrefs.SetString("LastRecoredResurgenceDate", "");
        data = PlayerData.Instace;
        Assert.True(data.CanResurgence && data.CanReward && data.CanDemo && data.CanFreeGold && data.CanAchievement && data.CanSignedPanel);
        // A new day's counts are 3 revives, 5 rewards, 1 demo and 3 free gold. Coin revives go
        // back to 0, and achievement and sign-in get 1 each. The stored date becomes today.
        Assert.Equal(new[] { 3, 5, 1, 3, 0, 1, 1 }, new[] {
            PlayerPrefsTools.RemainingResurgenceTimes, PlayerPrefsTools.RemainingRewardsTimes, PlayerPrefsTools.RemainingDemoTimes,
            PlayerPrefsTools.RemainingFreeGoldTimes, PlayerPrefsTools.CoinsResurgenceTimes, PlayerPrefsTools.RemainingAchievementTimes,
            PlayerPrefsTools.RemainingSignedPanelTimes });
        Assert.Equal(DateTime.Today, PlayerPrefsTools.LastRecoredResurgenceDate.Date);
    }

    [Fact]
    public void CoinReviveComesAfterTheFreeOnesAndItsPriceRisesWithEachCoinRevive()
    {
        Play.NewPlayer(0);
        PlayerData data = PlayerData.Instace;
        // The price matches 100 times one more than the coin revives used: 100 with none, 300
        // after two.
        Assert.Equal(100, data.CoinsNeedResurgence());
        data.CoinsResurgenceSuccess();
        data.CoinsResurgenceSuccess();
        Assert.Equal(300, data.CoinsNeedResurgence());

        PlayerPrefs.SetInt("MyCoins", 300);
        // A coin revive opens only after all DAY_RESURGENCE_TIMESA free revives are spent, and it
        // needs coins of at least the 300 price: 300 passes, 299 does not.
        Assert.False(data.CanCoinsResurgence);
        for (int i = 0; i < PlayerData.DAY_RESURGENCE_TIMESA; i++) data.ResurgenceSuccess();
        Assert.True(data.CanCoinsResurgence);
        PlayerPrefs.SetInt("MyCoins", 299);
        Assert.False(data.CanCoinsResurgence);
    }

    [Fact]
    public void SignInStreakGoesOnAfterYesterdayElseStartsAgainAndClearsAtSeven()
    {
        Play.NewPlayer(0);
        string yesterday = DateTime.Now.AddDays(-1).Ticks.ToString();
        PlayerPrefs.SetInt("SignedNum", 3);
        PlayerPrefs.SetString("LastRecoredSignedDate", yesterday);
        PlayerPrefs.SetString("LastRecoredResurgenceDate", yesterday);
        // A sign-in date of yesterday continues the streak, so 3 becomes 4.
        Host.Start();
        PlayerData.Instace.TotalSignedSucess();
        Assert.Equal(4, PlayerPrefs.GetInt("SignedNum"));

        PlayerPrefs.SetString("LastRecoredSignedDate", DateTime.Now.AddDays(-2).Ticks.ToString());
        PlayerPrefs.SetInt("SignedNum", 6);
        // With a date two days back, RestartSignNum leaves 6 as it is, but the next sign-in starts
        // over at 1.
        PlayerData.Instace.RestartSignNum();
        Assert.Equal(6, PlayerPrefs.GetInt("SignedNum"));
        PlayerData.Instace.TotalSignedSucess();
        Assert.Equal(1, PlayerPrefs.GetInt("SignedNum"));

        PlayerPrefs.SetInt("SignedNum", 7);
        // At 7 the streak is complete, and RestartSignNum clears it to 0.
        PlayerData.Instace.RestartSignNum();
        Assert.Equal(0, PlayerPrefs.GetInt("SignedNum"));
    }

    [Fact]
    public void TimesShowAsMinutesAndSecondsAndRecordsAreKeptPerLevel()
    {
        Play.NewPlayer(0);
        GameManager game = GameManager.instance;
        Assert.Equal(0, game.curLevel);
        // 125.9 seconds shows as 02.05: 2 minutes and 5 whole seconds, with the fraction dropped.
        game.runTime = 125.9f;
        Assert.Equal("02.05", game.curTimeString);
        PlayerPrefs.SetInt("ToLevel", 3);
        // Records are kept per level under LevelRecord plus the level number. 59 seconds reads
        // 00.59, and an unset level gives 0 and 00.00.
        PlayerPrefs.SetInt("LevelRecord3", 59);
        Assert.Equal("00.59", game.curLevelRecordString);
        Assert.Equal(0, game.GetLevelRecord(4));
        Assert.Equal("00.00", game.GetLevelRecordString(4));
    }

    [Fact]
    public void RankIsThePercentOfTheRecordThatTheRunReaches()
    {
        Play.NewPlayer(0);
        // With no record the rank is 100; otherwise it is the record as a percent of the run time,
        // so 30 of 60 gives 50.
        Assert.Equal(100, RankManager.instance.GetRank(1, 80));
        PlayerPrefs.SetInt("LevelRecord1", 30);
        Assert.Equal(100, RankManager.instance.GetRank(1, 30));
        Assert.Equal(50, RankManager.instance.GetRank(1, 60));
    }

    [Fact]
    public void ShopReadsTheShippedTableByIdAndDotPricesUnderAnyCulture()
    {
        Play.NewPlayer(5);
        // Opening the shop loads the shipped table of six rows. Lookups go by the id value, and an
        // absent id such as 99 gives null.
        Play.Run("click Canvas/Shop");
        ShopInfo info = ShopManager._instance.GetShopInfoByID(2);
        Assert.Equal(("coins001", 1400), (info.ProductId, info.Coins));
        Assert.Equal(6, ShopManager._instance.shopinfof.Count);
        Assert.Null(ShopManager._instance.GetShopInfoByID(99));

        // Comma decimals with dot grouping make a culture-dependent parse of 0.99 unreliable, so
        // the price must be read independently of the current culture.
        var culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        culture.NumberFormat.NumberDecimalSeparator = ",";
        culture.NumberFormat.NumberGroupSeparator = ".";
        CultureInfo device = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = culture;
        try
        {
            var table = new GameObject("Table");
            // The object starts inactive so ShopInfoListText is set before the component starts
            // up; activating it then loads that table, and the final assert relies on _instance
            // now being this manager.
            table.SetActive(false);
            table.AddComponent<ShopManager>().ShopInfoListText = new TextAsset("id\tProductId\tProductName\tProductInstructions\tPrice\tCoins\n7\tcoins006\tPack\tAdds 100 coins\t0.99\t100\n");
            table.SetActive(true);
        }
        finally
        {
            // The device culture is restored in finally, so a failure here does not leave later
            // tests under the comma culture.
            CultureInfo.CurrentCulture = device;
        }
        Assert.Equal(0.99f, ShopManager._instance.GetShopInfoByID(7).Price);
    }
}
