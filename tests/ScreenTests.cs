/*
 * Drives the example scenes through the commands that Play.Run takes (wait, click, key, touch,
 * enter), then checks the loaded scene index, which objects are active, button state, PlayerPrefs
 * values and the text log that Play.Run returns. The scene indices these tests rely on are 0 for
 * the splash, 1 for the menu, 5 for car select, 2 for level select, 3 for loading and 4 for play.
 * Tests that need particular saved values clear PlayerPrefs and start the scene with Host.Start
 * instead of Play.NewPlayer.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>What each screen does, through the scenes that example/ builds.</summary>
public class ScreenTests
{
    [Fact]
    public void SplashReachesTheMenuAfterTwoSecondsWithTheVersionSet()
    {
        Play.NewPlayer(0);
        // The splash is still loaded at 1.9 seconds and has gone after 0.2 more, so the switch to
        // the menu falls between 1.9 and 2.1 seconds.
        Play.Run("wait 1.9");
        Assert.Equal(0, Application.loadedLevel);
        Play.Run("wait 0.2");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(LorroFenAdManager.GameVersion, PlayerData.VersionName);
    }

    [Fact]
    public void MenuStartOpensCarSelect()
    {
        Play.NewPlayer(1);
        Play.Run("click Canvas/Start");
        Assert.Equal(5, Application.loadedLevel);
    }

    [Fact]
    public void AboutUsButtonFollowsTheKefuSwitch()
    {
        Play.NewPlayer(1);
        Play.Run("wait 0");
        Assert.True(Play.Find("Canvas/AboutUs").activeSelf);
        // After the switch is turned off, the menu is started again and one frame runs before the
        // button is checked a second time.
        LorroFenAdManager.Instance.SwitchesOff.Add("kefu");
        Host.Start(1);
        Play.Run("wait 0");
        Assert.False(Play.Find("Canvas/AboutUs").activeSelf);
    }

    [Fact]
    public void EachLanguageButtonSetsItsLanguage()
    {
        Play.NewPlayer(1);
        foreach (string language in new[] { "English", "Indonesian", "Chinese" })
        {
            // The dialog is opened again on every pass before a language is chosen.
            Play.Run("click Canvas/Language", "click Canvas/LanguageDialog/" + language);
            Assert.Equal(language, I2.Loc.LocalizationManager.CurrentLanguage);
        }
        Play.Run("click Canvas/LanguageDialog/Back");
        Assert.False(Play.Find("Canvas/LanguageDialog").activeSelf);
    }

    [Fact]
    public void AboutPanelReachesTheContactSdkAndBackClosesIt()
    {
        Play.NewPlayer(0);
        // A wait of 2.1 seconds takes the splash past its two-second hold into the menu, which
        // holds the about button.
        Play.Run("wait 2.1", "click Canvas/AboutUs");
        Assert.Equal(LorroFenAdManager.GameVersion, Play.Text("Canvas/AboutUsPanel/Version"));
        // The four clicks run in one call, so the returned log holds the output of all of them and
        // each is checked by its own marker.
        string log = Play.Run("click Canvas/AboutUsPanel/WeChat", "click Canvas/AboutUsPanel/QQ", "click Canvas/AboutUsPanel/Email", "click Canvas/AboutUsPanel/Phone");
        Assert.Contains("OpenURL", log);
        Assert.Contains("open QQ", log);
        Assert.Contains("open e-mail", log);
        Assert.Contains("call 000000000000", log);
        Play.Run("click Canvas/AboutUsPanel/Back");
        Assert.False(Play.Find("Canvas/AboutUsPanel").activeSelf);
    }

    [Fact]
    public void CarSelectArrowsHideAtEachEnd()
    {
        Play.NewPlayer(5);
        // The first car, index 0, has no left arrow.
        Assert.False(Play.Find("Canvas/Left").activeSelf);
        Play.Run("click Canvas/Right");
        Assert.True(Play.Find("Canvas/Left").activeSelf && Play.Find("Canvas/Right").activeSelf);
        Assert.True(Play.Find("CarMananger/Car_1").activeSelf && !Play.Find("CarMananger/Car_0").activeSelf);
        Play.Run("click Canvas/Right");
        // Two steps right reach the last car, where the right arrow hides.
        Assert.False(Play.Find("Canvas/Right").activeSelf);
        Play.Run("click Canvas/Left", "click Canvas/Left");
        Assert.Equal(0, CarMananger.Instance.index);
        Assert.False(Play.Find("Canvas/Left").activeSelf);
    }

    [Fact]
    public void LockedCarShowsItsPriceAndCannotStart()
    {
        Play.NewPlayer(5);
        Play.Run("click Canvas/Right");
        Assert.True(Play.Find("Canvas/Lock").activeSelf);
        // Car 1 costs 500 for a new player.
        Assert.Equal("500", Play.Text("Canvas/Lock/Price"));
        Assert.False(Play.Get<Button>("Canvas/OK").interactable);
    }

    [Fact]
    public void BuyingWithEnoughCoinsUnlocksTheCar()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("MyCoins", 600);
        Host.Start(5);
        Play.Run("click Canvas/Right", "click Canvas/Lock/Buy");
        // With a price of 500, 600 coins leave 100, and Car1 is saved as 3, the same value that
        // lets OK pass in the test below.
        Assert.Equal((3, 100), (PlayerPrefs.GetInt("Car1"), PlayerPrefs.GetInt("MyCoins")));
        Assert.Equal("100", Play.Text("Canvas/MyCoins"));
        Assert.False(Play.Find("Canvas/Lock").activeSelf);
        Assert.True(Play.Get<Button>("Canvas/OK").interactable);
    }

    [Fact]
    public void BuyingWithoutCoinsShowsTheMessageAndHoldsBuyForASecond()
    {
        Play.NewPlayer(5);
        Play.Run("click Canvas/Right", "click Canvas/Lock/Buy");
        Assert.Equal(0, PlayerPrefs.GetInt("Car1"));
        Assert.True(Play.Find("Canvas/TiShiPanel").activeSelf);
        // The Buy button stays disabled while the message shows, and one second later both are
        // back to normal.
        Assert.False(Play.Get<Button>("Canvas/Lock/Buy").interactable);
        Play.Run("wait 1");
        Assert.False(Play.Find("Canvas/TiShiPanel").activeSelf);
        Assert.True(Play.Get<Button>("Canvas/Lock/Buy").interactable);
    }

    [Fact]
    public void OkSavesTheCarAndOpensLevelSelect()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Car1", 3);
        Host.Start(5);
        Play.Run("click Canvas/Right", "click Canvas/OK");
        Assert.Equal(1, PlayerPrefs.GetInt("MyCar"));
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void ShopPanelOpensAndCloses()
    {
        Play.NewPlayer(5);
        Play.Run("click Canvas/Shop");
        Assert.True(Play.Find("Canvas/ShopPanel").activeSelf);
        Play.Run("click Canvas/ShopPanel/Close");
        Assert.False(Play.Find("Canvas/ShopPanel").activeSelf);
    }

    [Fact]
    public void EscapeShowsTheExitDialog()
    {
        Play.NewPlayer(5);
        Assert.Contains("exit dialog", Play.Run("key Escape"));
    }

    [Fact]
    public void LevelSelectDimsLockedLevelsAndAnOpenOneLoadsThroughTheLoadingScene()
    {
        Play.NewPlayer(5);
        // A LevelCount of 3 should leave level 4 locked and level 3 open; scene 2 is loaded only
        // after the count is set.
        PlayerPrefs.SetInt("LevelCount", 3);
        EngineLoop.LoadScene(2);
        Play.Run("click Canvas/Levels/Group0/Level_4");
        Assert.Equal((0.3f, false), (Play.Get<CanvasGroup>("Canvas/Levels/Group0/Level_4").alpha, Play.Get<CanvasGroup>("Canvas/Levels/Group0/Level_4").interactable));
        Assert.Equal(2, Application.loadedLevel);
        Play.Run("click Canvas/Levels/Group0/Level_3");
        Assert.Equal((3, 3), (Application.loadedLevel, PlayerPrefs.GetInt("ToLevel")));
        // The loading scene logs its banner request within 0.02 seconds and then moves on to scene
        // 4.
        Assert.Contains("[YunBu] banner", Play.Run("wait 0.02"));
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void AdzoneShowsAdsOnTheSecondAndFifthEntryOfTheStartZone()
    {
        Play.Level(1);
        var shown = new System.Collections.Generic.List<bool>();
        for (int entry = 1; entry <= 5; entry++)
        {
            // Scene 4 is reloaded on each pass, so the start zone is entered anew five times.
            EngineLoop.LoadScene(4);
            shown.Add(Play.Run("enter Adzone_Start").Contains("show interstitial"));
        }
        // Only entries 2 and 5 show an interstitial.
        Assert.Equal(new[] { false, true, false, false, true }, shown);
    }

    [Fact]
    public void IdleInterstitialComesAfterThirtySecondsWithNoTouch()
    {
        Play.NewPlayer(0);
        // The touch at 20 seconds restarts the idle count, so 40 seconds in total still produce no
        // idle ad.
        Assert.DoesNotContain("noaction", Play.Run("wait 20", "touch", "wait 20"));
        // Ten more seconds make 30 seconds since the touch, which triggers the idle interstitial.
        Assert.Contains("[YunBu] interstitial noaction", Play.Run("wait 10"));
    }

    [Fact]
    public void MultiImageButtonTintsAllItsChildrenWhenDisabled()
    {
        Play.NewPlayer(1);
        var start = Play.Get<MultiImageButton>("Canvas/Start");
        // Turning interactable off should tint both the root Image and the child Text label with
        // the disabled color.
        start.interactable = false;
        Assert.Equal(start.colors.disabledColor, Play.Get<Image>("Canvas/Start").color);
        Assert.Equal(start.colors.disabledColor, Play.Get<Text>("Canvas/Start/Label").color);
    }

    [Fact]
    public void RebuiltSliderPointsStandAroundTheTemplateAndReplaceTheOldOnes()
    {
        Play.NewPlayer(0);
        var slider = new GameObject("Points").AddComponent<UISlider>();
        var template = new GameObject("Point").AddComponent<Image>();
        template.transform.parent = slider.transform;
        template.rectTransform.anchoredPosition3D = new Vector3(10, 5, 0);
        template.gameObject.SetActive(false);
        slider.pointSprites = new[] { new Sprite(), new Sprite() };
        slider.imgPoints = new[] { template };
        // The second call replaces the points made by the first, and the points are centred on the
        // template's x of 10 with 70 between them: 10−140=−130 up to 10+140=150.
        slider.SetPoints(3);
        slider.SetPoints(5);
        Assert.Equal(new float[] { -130, -60, 10, 80, 150 }, System.Array.ConvertAll(slider.imgPoints, p => p.rectTransform.anchoredPosition3D.x));
        // GetComponentsInChildren skips inactive objects by default, so the hidden template is not
        // counted and exactly the five new points remain.
        Assert.Equal(5, slider.GetComponentsInChildren<Image>().Length);
    }
}
