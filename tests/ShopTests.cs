/*
 * Opens the car select shop, clicks pack buttons and checks the billing log, the coin total and
 * the NoAds key; billing reports unpaid unless SetBillingPaidForTest(true) has been called.
 */
using UnityEngine;
using Xunit;

/// <summary>A coin pack's button in the car select's shop reaches billing.</summary>
public class ShopTests
{
    [Fact]
    public void UnpaidBillingGrantsNothing()
    {
        Play.NewPlayer(5);
        string log = Play.Run("click Canvas/Shop", "click Canvas/ShopPanel/noads");
        Assert.Contains("billing noads: unpaid", log);
        Assert.Equal((0, false), (PlayerPrefs.GetInt("MyCoins"), PlayerPrefs.HasKey("NoAds")));
    }

    [Fact]
    public void PaidPacksAddTheirCoinsAndNoAdsRemovesAds()
    {
        Play.NewPlayer(5);
        LorroFenAdManager.Instance.SetBillingPaidForTest(true);
        Play.Run("click Canvas/Shop", "click Canvas/ShopPanel/coins001");
        // Coins001 adds 1400 to a starting total of zero.
        Assert.Equal((1400, "1400", false), (PlayerPrefs.GetInt("MyCoins"), Play.Text("Canvas/MyCoins"), PlayerPrefs.HasKey("NoAds")));
        Play.Run("click Canvas/ShopPanel/noads");
        // Noads adds 2000 coins, taking the total from 1400 to 3400, and sets NoAds to 1.
        Assert.Equal((3400, 1), (PlayerPrefs.GetInt("MyCoins"), PlayerPrefs.GetInt("NoAds")));
    }
}
