// The four scenes in build order, laid out as their scene files would be: each builder creates the
// objects that the scripts use and sets their fields as the inspector would.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static readonly string[] Names = { "MainMenu", "LevelSelection", "TruckSelection", "Gameplay" };

    public static void Register()
    {
        SceneManager.buildList.Clear();
        SceneManager.buildList.AddRange(new System.Action[] { BuildMainMenu, BuildLevelSelection, BuildTruckSelection, BuildGameplay });
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var made = new GameObject(name);
        if (parent != null)
        {
            made.transform.parent = parent.transform;
        }
        made.SetActive(active);
        return made;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    // Background music plays from the scene's start.
    static AudioSource Music()
    {
        var music = Add<AudioSource>("BG");
        music.Play();
        return music;
    }

    static (GameObject, GameObject, Text) LoadingScreen()
    {
        var loading = Make("Loading", null, false);
        var fillBar = Make("fillBar", loading);
        fillBar.AddComponent<Image>().fillAmount = 0;
        return (loading, fillBar, Add<Text>("LoadingText", loading));
    }

    static void Ads()
    {
        Make("AdManager").AddComponent<AdManager>().GameId = "1234567";
    }

    static void BuildMainMenu()
    {
        var menu = Make("MainMenu").AddComponent<MainMenu>();
        menu.Tap = Add<AudioSource>("Tap");
        menu.BG = Music();
        menu.moregame = "https://example.com/more-games";
        menu.rateus = "https://example.com/rate-us";
        menu.SocialMediaLink = "https://example.com/social";
        (menu.Loading, menu.fillBar, menu.LoadingText) = LoadingScreen();
        menu.CoinTxt = Add<Text>("CoinTxt");
        menu.SoundOn = Make("SoundOn");
        menu.SoundOff = Make("SoundOff");
        menu.MusicOn = Make("MusicOn");
        menu.MusicOff = Make("MusicOff");
    }

    static void BuildLevelSelection()
    {
        var selection = Make("LevelSelection").AddComponent<LevelSelection>();
        selection.Play = Make("Play", null, false);
        selection.BG = Music();
        selection.Tap = Add<AudioSource>("Tap");
        selection.LevelPenal1 = Make("LevelPenal1", null, false);
        for (int i = 1; i <= 5; i++)
        {
            var button = Add<Button>("Level" + i, selection.LevelPenal1);
            Add<Text>("Label", button.gameObject).text = i.ToString();
            Make("Lock", button.gameObject);
            selection.TotalLevels1.Add(button);
        }
        (selection.Loading, selection.fillBar, selection.LoadingText) = LoadingScreen();
        selection.CoinTxt = Add<Text>("CoinTxt");
        Ads();
    }

    static void BuildTruckSelection()
    {
        var camera = Make("Main Camera");
        camera.transform.position = new Vector3(0, 5, -15);
        var change = camera.AddComponent<RCCCarChange>();
        change.mainCamera = camera.AddComponent<Camera>();
        change.vehicles = new GameObject[3];
        change.PriceImage = new GameObject[3];
        change.TruckPrice = new[] { 0, 1500, 3000 };
        for (int i = 0; i < 3; i++)
        {
            change.vehicles[i] = Make("Truck" + (i + 1));
            change.vehicles[i].transform.position = new Vector3(20 * i, 0, 0);
            change.PriceImage[i] = Make("PriceImage" + (i + 1), null, false);
        }
        change.CameraDis = 12;
        change.Lock = Make("Lock", null, false);
        change.Buy = Make("Buy", null, false);
        change.Select = Make("Select");
        change.insuffcent = Make("insuffcent", null, false);
        change.Congrats = Make("Congrats", null, false);
        (change.Loading, change.fillBar, change.LoadingText) = LoadingScreen();
        change.CoinTxt = Add<Text>("CoinTxt");
        change.PriceText = Add<Text>("PriceText");
        Ads();
    }

    static void BuildGameplay()
    {
        var manager = Make("GameManager").AddComponent<GameManager>();
        // The flare is a prefab: it lies under an inactive holder until a coin copies it.
        var flare = Make("CoinFlare", Make("Prefabs", null, false));
        manager.LevelManager = Make("LevelManager");
        for (int level = 1; level <= 5; level++)
        {
            var holder = Make("Level" + level, manager.LevelManager);
            for (int i = 0; i < 2; i++)
            {
                var coin = Make("Coin", holder);
                coin.transform.position = new Vector3(100 * level + 10 * i, 1, 0);
                coin.AddComponent<CoinScript>().CoinFlare = flare;
                coin.AddComponent<MeshRenderer>();
                coin.AddComponent<RotateImg>().Yspeed = 2;
            }
            Add<LevelFailTrigger>("Water", holder).gameObject.AddComponent<Collider>();
        }
        manager.TruckManager = Make("TruckManager");
        for (int i = 1; i <= 3; i++)
        {
            Make("Truck" + i, manager.TruckManager, false);
        }
        manager.UiManager = Make("Canvas");
        foreach (var panel in new[] { "GamePlayPenal", "PausePenal", "LevelcompletePenal", "LevelFailPenal" })
        {
            Make(panel, manager.UiManager);
        }
        var camera = Make("Main Camera");
        camera.transform.position = new Vector3(0, 5, -10);
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<ObjectFollow>();
        follow.target = manager.TruckManager.transform;
        follow.smoothing = 5;
        follow.TargetFView = 60;
        follow.Changeviewspeed = 0.1f;
        Add<Camera>("Second Camera").gameObject.SetActive(false);
        var sound = Make("SoundManager").AddComponent<SoundManager>();
        sound.BG = Music();
        sound.CoinPicksound = Add<AudioSource>("CoinPicksound");
        Ads();
    }
}
