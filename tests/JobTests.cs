using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of ../shared/jobs.md, through the example's scenes as the start plays them.
public class JobTests
{
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        Console.SetOut(output);
    }

    // A new run of the game at the given scene, with the saved keys given.
    static void Load(int scene, params (string key, int value)[] saved)
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        Advertisement.isInitialized = false;
        Application.hasQuit = false;
        foreach (var (key, value) in saved)
        {
            PlayerPrefs.SetInt(key, value);
        }
        SceneManager.LoadScene(scene);
    }

    // Into gameplay the way a player goes, past the level selection that starts the ads.
    static void Play(params (string key, int value)[] saved)
    {
        Load(1, saved);
        Taps("PlayBtn", "SelectMethod");
    }

    static void Taps(params string[] lines)
    {
        foreach (var line in lines)
        {
            Host.Tap(line);
            Host.Run(1);
        }
    }

    static string[] Shown => Host.Screen().Split(Environment.NewLine);
    static GameObject Find(string name) => SceneManager.objects.First(o => o.name == name);
    static int Saved(string key) => PlayerPrefs.GetInt(key);

    int Ads(string placement) => output.ToString().Split(Environment.NewLine).Count(l => l == "Ad shown: " + placement);

    [Fact]
    public void MainMenuShowsCoinsAndSettings()
    {
        Load(0, ("Coins", 120), ("Sound", 0), ("Music", 1));
        Assert.Equal(new[] { "== MainMenu", "MainMenu", "Tap: volume 0", "BG: volume 1, playing", "CoinTxt: 120", "SoundOff", "MusicOn" }, Shown);
    }

    [Fact]
    public void SettingsFlipAndReachEveryScene()
    {
        Load(3);
        Assert.Contains("BG: volume 0, playing", Shown);
        Assert.Contains("CoinPicksound: volume 0", Shown);
        SceneManager.LoadScene(0);
        Taps("SoundFn", "MusicFn");
        Assert.Contains("Tap: volume 1", Shown);
        Assert.Contains("SoundOn", Shown);
        Assert.Contains("MusicOn", Shown);
        Assert.Equal((1, 1), (Saved("Sound"), Saved("Music")));
        SceneManager.LoadScene(1);
        Assert.Contains("Tap: volume 1", Shown);
        Assert.Contains("BG: volume 1, playing", Shown);
        SceneManager.LoadScene(3);
        Assert.Contains("BG: volume 1, playing", Shown);
        Assert.Contains("CoinPicksound: volume 1", Shown);
        SceneManager.LoadScene(0);
        Taps("SoundFn");
        Assert.Contains("SoundOff", Shown);
        Assert.Equal(0, Saved("Sound"));
    }

    [Fact]
    public void LinksPlayTheTapAndOpenTheirUrl()
    {
        Load(0, ("Sound", 1));
        Taps("MoreGame", "RateUs", "FB");
        Assert.Contains("Tap: volume 1, playing", Shown);
        Assert.Contains("Open URL: https://example.com/more-games\nOpen URL: https://example.com/rate-us\nOpen URL: https://example.com/social", output.ToString());
    }

    [Fact]
    public void PlayShowsTheLoadingFiguresThenLevelSelection()
    {
        Load(0);
        Host.Tap("Play");
        Assert.Contains("LoadingText: Loading : 00 %", Shown);
        SceneManager.RunFrame(0.02f);
        Assert.Contains("LoadingText: Loading : 11 %", Shown);
        Assert.Equal(0.111f, Find("fillBar").GetComponent<UnityEngine.UI.Image>().fillAmount, 3);
        for (int i = 0; i < 8; i++)
        {
            SceneManager.RunFrame(0.02f);
        }
        Assert.Contains("LoadingText: Loading : 100 %", Shown);
        Host.Run(1);
        Assert.Equal("== LevelSelection", Shown[0]);
    }

    [Fact]
    public void EscapeQuits()
    {
        Load(0);
        Host.Tap("Escape");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void LevelSelectionUnlocksThroughTheSavedLevel()
    {
        Load(1, ("Coins", 50), ("Level", 2), ("Sound", 1));
        Assert.True(Advertisement.isInitialized);
        Assert.Contains("CoinTxt: 50", Shown);
        Assert.Contains("Tap: volume 1", Shown);
        Assert.Contains("BG: volume 0, playing", Shown);
        Assert.Equal(new[] { "Level1", "Level2", "Level3", "Level4: locked", "Level5: locked" }, Shown.Where(l => l.StartsWith("Level") && char.IsDigit(l[5])));
        Assert.Equal(2, Shown.Count(l => l == "Lock"));
    }

    [Fact]
    public void ChoosingALevelSavesItAndShowsPlay()
    {
        Load(1, ("Sound", 1));
        Taps("LevelBtn 2");
        Assert.Equal(2, Saved("CLevel"));
        Assert.Contains("Play", Shown);
        Assert.Contains("Tap: volume 1, playing", Shown);
    }

    [Fact]
    public void LevelSelectionLeadsOnAndBack()
    {
        Load(1);
        Taps("PlayBtn");
        Assert.Equal("== TruckSelection", Shown[0]);
        Load(1);
        Taps("BackBtn");
        Assert.Equal("== MainMenu", Shown[0]);
        Assert.Equal(1, Ads("video"));
    }

    [Fact]
    public void BrowsingWrapsShowsPricesAndFollowsTheTruck()
    {
        Load(2, ("Coins", 70));
        Taps("Next");
        Assert.Equal(new[] { "Main Camera: field of view 40", "Truck1", "Truck2", "PriceImage2", "Truck3", "Buy", "CoinTxt: 70", "PriceText: 1500", "AdManager" }, Shown.Skip(1));
        Assert.InRange(Find("Main Camera").transform.position.x, 30, 32);
        Taps("Pervious", "Pervious");
        Assert.Contains("PriceImage3", Shown);
        Assert.Contains("PriceText: 3000", Shown);
        PlayerPrefs.SetInt("Coins", 90);
        Taps("Next");
        Assert.Contains("PriceImage1", Shown);
        Assert.Contains("Select", Shown);
        Assert.Contains("CoinTxt: 90", Shown);
        Taps("Next", "SelectMethod", "Next", "PlayBtn");
        Assert.Equal("== TruckSelection", Shown[0]);
        Assert.Contains("PriceText: 1500", Shown);
    }

    [Fact]
    public void BuyingTakesThePriceOnlyWhenTheCoinsReachIt()
    {
        Load(1, ("Coins", 1500));
        Taps("PlayBtn", "Next", "BuyMethod");
        Assert.Equal((0, 1), (Saved("Coins"), Saved("1")));
        Assert.Contains("Select", Shown);
        Assert.Contains("Congrats", Shown);
        Assert.DoesNotContain("Buy", Shown);
        Load(1, ("Coins", 1499));
        Taps("PlayBtn", "Next", "BuyMethod");
        Assert.Equal((1499, 0), (Saved("Coins"), Saved("1")));
        Assert.Contains("insuffcent", Shown);
        Assert.Equal(1, Ads("video"));
        Taps("Ok insuffcent");
        Assert.DoesNotContain("insuffcent", Shown);
    }

    [Fact]
    public void TheRewardedVideoPaysOnlyWhenItFinished()
    {
        Load(2, ("Coins", 100));
        Taps("AddCoin");
        Assert.Equal(100, Saved("Coins"));
        Load(1, ("Coins", 100));
        Taps("PlayBtn", "AddCoin");
        Assert.Equal(600, Saved("Coins"));
        Assert.Equal(1, Ads("rewardedVideo"));
        PlayerPrefs.SetInt("Ads", 1);
        AdManager.instence.ShowRewardedVideoUnity();
        Assert.Equal(600, Saved("Coins"));
    }

    [Fact]
    public void SelectStartsGameplayAndBackReturns()
    {
        Load(2, ("2", 1));
        Taps("Pervious", "SelectMethod");
        Assert.Equal(2, Saved("Truck"));
        Assert.Equal("== Gameplay", Shown[0]);
        Load(2);
        Taps("BackMethod");
        Assert.Equal("== LevelSelection", Shown[0]);
    }

    [Fact]
    public void GameplayOpensOnTheSavedLevelAndTruck()
    {
        Time.timeScale = 0;
        Load(3, ("CLevel", 2), ("Truck", 1));
        Assert.Equal(new[] { "Level3", "Truck2", "GamePlayPenal" }, Shown.Where(l => l.StartsWith("Level") || l.StartsWith("Truck") || l.EndsWith("Penal")).Skip(1).Where(l => l != "TruckManager"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseStopsTimeAndShowsAnAdWhilePaused()
    {
        Play(("Music", 1));
        Taps("PauseFn");
        Assert.Contains("PausePenal", Shown);
        Assert.Contains("BG: volume 1", Shown);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Ads("video"));
        Taps("ResumeFn");
        Assert.Contains("GamePlayPenal", Shown);
        Assert.Contains("BG: volume 1, playing", Shown);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, Ads("video"));
    }

    [Fact]
    public void GameplayLeadsToItselfHomeAndNext()
    {
        Load(3);
        var first = GameManager.instence;
        Taps("PauseFn", "Restart");
        Assert.Equal("== Gameplay", Shown[0]);
        Assert.NotSame(first, GameManager.instence);
        Assert.Equal(1, Time.timeScale);
        Taps("Home");
        Assert.Equal("== MainMenu", Shown[0]);
        Load(3);
        Taps("Next");
        Assert.Equal("== LevelSelection", Shown[0]);
    }

    [Fact]
    public void LevelCompletePaysOnceAndUnlocksOnlyTheNextNewLevel()
    {
        Play(("Level", 1), ("CLevel", 1));
        Taps("LevelcompleteFn", "OnTriggerEnter Untagged", "LevelcompleteFn");
        Assert.Equal((1000, 2), (Saved("Coins"), Saved("Level")));
        Assert.Contains("LevelcompletePenal", Shown);
        Assert.DoesNotContain("LevelFailPenal", Shown);
        Assert.Equal(1, Ads("video"));
        Load(3, ("Level", 2), ("CLevel", 1));
        Taps("LevelcompleteFn");
        Assert.Equal(2, Saved("Level"));
        Load(3, ("Level", 4), ("CLevel", 4));
        Taps("LevelcompleteFn");
        Assert.Equal(4, Saved("Level"));
    }

    [Fact]
    public void OnlyAnUntaggedColliderFailsTheLevelOnce()
    {
        Play();
        Taps("OnTriggerEnter Player");
        Assert.Contains("GamePlayPenal", Shown);
        Taps("OnTriggerEnter Untagged", "OnTriggerEnter Untagged", "LevelcompleteFn");
        Assert.Contains("LevelFailPenal", Shown);
        Assert.DoesNotContain("LevelcompletePenal", Shown);
        Assert.Equal((0, 1), (Saved("Coins"), Ads("video")));
    }

    [Fact]
    public void PickupSpawnsAFlareHidesTheCoinAndPays()
    {
        Load(3, ("Coins", 120));
        var coin = SceneManager.objects.First(o => o.activeInHierarchy && o.GetComponent<CoinScript>() != null);
        Host.Tap("Pickup");
        Assert.Equal(coin.transform.position.x, Find("CoinFlare(Clone)").transform.position.x);
        Assert.False(coin.GetComponent<MeshRenderer>().enabled);
        Assert.Contains("CoinPicksound: volume 0, playing", Shown);
        Assert.Equal(125, Saved("Coins"));
        Host.Run(0.4f);
        Assert.True(coin);
        Host.Run(0.2f);
        Assert.False(coin);
    }

    [Fact]
    public void DrivingFlagsHoldUntilTheirUp()
    {
        Load(3);
        var manager = GameManager.instence;
        Taps("MotorFDown", "MotorRDown");
        Assert.Equal(1, manager.MotorInput);
        Taps("MotorFUp");
        Assert.Equal(-1, manager.MotorInput);
        Taps("MotorRUp");
        Assert.Equal(0, manager.MotorInput);
        Taps("TarqueUpDown", "TarqueDownDown", "HBreakDown");
        Assert.True(manager.isTarqueUp && manager.isTarqueDown && manager.isHBreak);
        Taps("TarqueUpup", "TarqueDownUp", "HBreakUp");
        Assert.False(manager.isTarqueUp || manager.isTarqueDown || manager.isHBreak);
    }

    [Fact]
    public void CamerasFollowAndSwitch()
    {
        Load(3);
        var camera = Find("Main Camera").transform;
        GameManager.instence.TruckManager.transform.position = new Vector3(10, 2, 5);
        Taps("ChangeCamera 30");
        Assert.Equal(new[] { 10f, 7f, -10f, 18f, 0f }, new[] { camera.position.x, camera.position.y, camera.position.z, camera.eulerAngles.x, camera.eulerAngles.y }.Select(v => MathF.Round(v)));
        Assert.Contains("Main Camera: field of view 30.2", Shown);
        Taps("ChangeCam Second Camera");
        Assert.Contains("Second Camera: field of view 60", Shown);
        Assert.DoesNotContain(Shown, l => l.StartsWith("Main Camera"));
    }

    [Fact]
    public void CoinsSpinEveryPhysicsStep()
    {
        Load(3);
        var coin = SceneManager.objects.First(o => o.activeInHierarchy && o.GetComponent<RotateImg>() != null).transform;
        float before = coin.eulerAngles.y;
        Host.Run(1);
        Assert.Equal(before + 100, coin.eulerAngles.y);
    }
}
