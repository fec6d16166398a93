/*
 * Plays levels end to end through Play: each test starts a new player, loads scene 4 at a chosen
 * level and feeds host commands such as wait, enter, crash, move, key and click. It then checks
 * scene objects by path and the PlayerPrefs keys left behind. Play.NewPlayer deletes every pref
 * first, so no test sees another's coins, records or crash count. The object paths here must match
 * the scene as built, or Find fails before any assert.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A level as example/ builds it: placing, timer, crashes, win, fail, pause, revive, next, retry.</summary>
public class LevelTests
{
    static CarToPoint Level() { return Play.Get<CarToPoint>("GAME_SETTINGS"); }

    [Fact]
    public void ChosenCarAndFinishStandAtTheLevelsPoints()
    {
        Play.Level(3);
        // For a new player, Car_0 stands on level 3's start point and the Cube finish stands on
        // its finish point, while Car_1 is hidden.
        Assert.Equal(Play.Find("LevelPoints/Level_3/StartPoint").transform.position, Play.Find("Car_0").transform.position);
        Assert.Equal(Play.Find("LevelPoints/Level_3/FinishPoint").transform.position, Play.Find("Cube").transform.position);
        Assert.False(Play.Find("Car_1").activeSelf);
    }

    [Fact]
    public void FinishingTheNewestLevelPaysRaisesLevelCountAndKeepsTheTime()
    {
        Play.Level(1);
        // Two seconds, then reaching the Cube: the first finish of the newest level pays 100
        // coins, sets LevelCount to 2 and stores the whole seconds, 2, as LevelRecord1.
        Play.Run("wait 2", "enter Cube");
        Assert.Equal((100, 2, 2), (PlayerPrefs.GetInt("MyCoins"), PlayerPrefs.GetInt("LevelCount"), PlayerPrefs.GetInt("LevelRecord1")));
        Assert.True(Play.Find("Canvas/PanelSucess").activeSelf);
        // With no earlier record the Record text reads 00.00 and the rank is 100%, which agrees
        // with RankManager giving 100 when a level has no record.
        Assert.Equal(("00.02", "00.00", "100%"), (Play.Text("Canvas/PanelSucess/Time"), Play.Text("Canvas/PanelSucess/Record"), Play.Text("Canvas/PanelSucess/Percent")));
    }

    [Fact]
    public void FinishingAnOlderLevelSlowerKeepsLevelCountAndRecord()
    {
        Play.Level(2);
        // LevelCount 5 marks level 2 as already passed, and the 1-second record beats this
        // 2-second run, so neither key changes. The rank is 1 of 2 seconds, 50%, and the progress
        // fill shows the same share, 0.5.
        PlayerPrefs.SetInt("LevelCount", 5);
        PlayerPrefs.SetInt("LevelRecord2", 1);
        Play.Run("wait 2", "enter Cube");
        Assert.Equal((5, 1), (PlayerPrefs.GetInt("LevelCount"), PlayerPrefs.GetInt("LevelRecord2")));
        Assert.Equal(("00.01", "50%", 0.5f), (Play.Text("Canvas/PanelSucess/Record"), Play.Text("Canvas/PanelSucess/Percent"), Play.Get<Image>("Canvas/PanelSucess/Progress").fillAmount));
    }

    [Fact]
    public void FallUnderTheLineFailsTheLevelOnce()
    {
        Play.Level(2);
        Play.Run("move Car_0 2000 231 0");
        Assert.False(Play.Find("Canvas/PanelFailed").activeSelf);
        // Height 231 keeps the level going and 229 fails it, so the fail line lies between them.
        // The car stays below it for a whole second, yet the log must show the fail event once.
        string log = Play.Run("move Car_0 2000 229 0", "wait 1");
        Assert.True(Play.Find("Canvas/PanelFailed").activeSelf);
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(log, "fail level_2"));
    }

    [Fact]
    public void TwentyCrashesFailTheLevel()
    {
        Play.Level(1);
        // Nineteen crashes leave the life slider at 1 and the level running, and the twentieth
        // fails it: life counts down from 20 by one per crash.
        for (int i = 0; i < 19; i++) Play.Run("crash");
        Assert.Equal((1f, false), (Play.Get<Slider>("Canvas/CarLife").value, Play.Find("Canvas/PanelFailed").activeSelf));
        Play.Run("crash");
        Assert.True(Play.Find("Canvas/PanelFailed").activeSelf);
    }

    [Fact]
    public void EscapePausesAndEscapeAgainGoesOn()
    {
        Play.Level(1);
        Play.Run("key Escape");
        // Escape opens PanelBack and slows time to 0.01 rather than stopping it; a second Escape
        // closes the panel and brings the scale back to 1.
        Assert.Equal((true, 0.01f), (Play.Find("Canvas/PanelBack").activeSelf, Time.timeScale));
        Play.Run("key Escape");
        Assert.Equal((false, 1f), (Play.Find("Canvas/PanelBack").activeSelf, Time.timeScale));
    }

    [Fact]
    public void ReviveWithAVideoOrAnInterstitialPutsTheCarBackAndUsesADailyRevive()
    {
        // The test runs twice: with a video ready, the revive comes as a video gift, and otherwise
        // as an interstitial. Both paths must end in the same state.
        foreach (bool video in new[] { true, false })
        {
            Play.Level(1);
            LorroFenAdManager.Instance.VideoReady = video;
            // The two crashes raise tempCrash before the revive, so its reset to 0 shows; the wait
            // 0.2 lets the revive finish.
            Play.Run("crash", "crash", "move Car_0 1000 50 0");
            string log = Play.Run("click Canvas/PanelFailed/Revive", "wait 0.2");
            Assert.Contains(video ? "video gift" : "interstitial gift", log);
            Assert.Equal(Play.Find("LevelPoints/Level_1/StartPoint").transform.position, Play.Find("Car_0").transform.position);
            Assert.True(Play.Find("Car_0").activeSelf);
            Assert.False(Play.Find("Canvas/PanelFailed").activeSelf);
            // The daily revives drop by one, from a new day's 3 to 2, in both passes, because
            // Level starts a new player each time.
            Assert.Equal((0, 2), (PlayerPrefs.GetInt("tempCrash"), PlayerPrefsTools.RemainingResurgenceTimes));
        }
    }

    [Fact]
    public void WithNoRevivesLeftTheReviveButtonIsOff()
    {
        Play.NewPlayer(5);
        // Today's date is recorded first, so the zero is not replaced by a new day's count when
        // the scene loads.
        PlayerPrefsTools.RecordResurgenceDateTime();
        PlayerPrefsTools.SetRemainingResurgenceTimes(0);
        PlayerPrefs.SetInt("ToLevel", 1);
        EngineLoop.LoadScene(4);
        Assert.False(Play.Get<Button>("Canvas/PanelFailed/Revive").interactable);
    }

    [Fact]
    public void NextLoadsTheNextLevelAndDoesNothingAfterLevelTwenty()
    {
        Play.Level(1);
        // From level 1, Next stores ToLevel 2 and reloads with the car on level 2's start point.
        Play.Run("enter Cube", "click Canvas/PanelSucess/Next", "wait 0.1");
        Assert.Equal(2, PlayerPrefs.GetInt("ToLevel"));
        Assert.Equal(Play.Find("LevelPoints/Level_2/StartPoint").transform.position, Play.Find("Car_0").transform.position);

        // Level 20 is the last: Next leaves ToLevel at 20 and the success panel still showing.
        Play.Level(20);
        Play.Run("enter Cube", "click Canvas/PanelSucess/Next");
        Assert.Equal(20, PlayerPrefs.GetInt("ToLevel"));
        Assert.True(Play.Find("Canvas/PanelSucess").activeSelf);
    }

    [Fact]
    public void RetryLoadsTheLevelAgainWithTheCrashesCleared()
    {
        Play.Level(1);
        // Twenty crashes fail the level. Retry must reload with tempCrash cleared, life back at 20
        // and the run timer counting again.
        for (int i = 0; i < 20; i++) Play.Run("crash");
        Play.Run("click Canvas/PanelFailed/Retry", "wait 0.1");
        Assert.Equal((0, 20f), (PlayerPrefs.GetInt("tempCrash"), Play.Get<Slider>("Canvas/CarLife").value));
        Assert.False(Play.Find("Canvas/PanelFailed").activeSelf);
        Assert.True(GameManager.instance.runTime > 0);
    }

    [Fact]
    public void CameraButtonCyclesTheThreeCamerasAndEachFollowsItsTarget()
    {
        Play.Level(1);
        Transform camera = Play.Find("Main Camera").transform;
        Vector3 anchor = Play.Find("Car_0/0").transform.position;
        Play.Run("wait 3");
        // After 3 seconds the first follow camera has settled 5 up and 10 back from the car's
        // child 0. The second camera jumps straight to child 1, and the third settles 10 up and 20
        // back. A fourth click returns to the first.
        Assert.True(Vector3.Distance(camera.position, anchor + new Vector3(0, 5, -10)) < 0.1f);
        Play.Run("click ControlUI/Camera");
        Assert.Equal((false, true, false), (Play.Get<CamSmoothFollow>("Main Camera").enabled, Play.Get<CamSmoothFollow_2>("Main Camera").enabled, Play.Get<CamSmoothFollow_3>("Main Camera").enabled));
        Assert.Equal(Play.Find("Car_0/1").transform.position, camera.position);
        Play.Run("click ControlUI/Camera", "wait 3");
        Assert.True(Play.Get<CamSmoothFollow_3>("Main Camera").enabled);
        Assert.True(Vector3.Distance(camera.position, anchor + new Vector3(0, 10, -20)) < 0.1f);
        Play.Run("click ControlUI/Camera");
        Assert.True(Play.Get<CamSmoothFollow>("Main Camera").enabled);
    }

    [Fact]
    public void GasGuideShowsOnAFirstRunAndOnClickGasStoresGuide()
    {
        Play.Level(1);
        // A fresh save shows both guide objects. Clicking GasGuide hides both and stores Guide as
        // 1.
        Assert.True(Play.Find("ControlUI/GasGuide").activeSelf && Play.Find("ControlUI/GuidePlane").activeSelf);
        Play.Run("click ControlUI/GasGuide");
        Assert.False(Play.Find("ControlUI/GasGuide").activeSelf || Play.Find("ControlUI/GuidePlane").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Guide"));
    }
}
