using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code, with the names, fields and button listeners that the
/// scripts use, by build index: 0 splash, 1 menu, 2 level select, 3 loading, 4 level, 5 car select.
/// </summary>
public static class Scenes
{
    static Dictionary<string, GameObject> made;

    public static void Build(int index)
    {
        made = new Dictionary<string, GameObject>();
        switch (index)
        {
            case 0: Splash(); break;
            case 1: Menu(); break;
            case 2: LevelSelect(); break;
            case 3: Add<AsyncLevelLoading>("AsyncLevelLoading"); break;
            case 4: Level(); break;
            case 5: CarSelect(); break;
        }
    }

    static void Splash()
    {
        Add<FirstIn>("FirstIn");
        Add<CheckTouchInputShowAd>("CheckTouchInputShowAd");
    }

    static void Menu()
    {
        GameMenu menu = Add<GameMenu>("GameMenu");
        Add<AdService>("AdService");
        Add<AudioSource>("Camera");
        MultiImageButton start = Add<MultiImageButton>("Canvas/Start");
        start.targetGraphic = Add<Image>("Canvas/Start");
        Txt("Canvas/Start/Label", "Start");
        start.onClick.AddListener(menu.StartLevel);
        menu._btnAboutUs = Btn("Canvas/AboutUs", menu.OnClick_btnAboutUs);
        menu._btnExit = Btn("Canvas/Exit", menu.ExitGame);

        AboutAsPanel about = Add<AboutAsPanel>("Canvas/AboutUsPanel");
        menu._aboutUsPanel = about.gameObject;
        about.textVersion = Txt("Canvas/AboutUsPanel/Version");
        about._lorroFenButton = Btn("Canvas/AboutUsPanel/WeChat", about.OnClick_lorroFenButton);
        about._qqButton = Btn("Canvas/AboutUsPanel/QQ", about.OnClick_qqButtonn);
        about._emailButton = Btn("Canvas/AboutUsPanel/Email", about.OnClick_emailButton);
        about._phoneButton = Btn("Canvas/AboutUsPanel/Phone", about.OnClick_phoneButton);
        about._backButton = Btn("Canvas/AboutUsPanel/Back", about.OnClick_backButton);
        about.gameObject.SetActive(false);

        LangeuageDialog dialog = Add<LangeuageDialog>("Canvas/LanguageDialog");
        Btn("Canvas/Language", () => dialog.gameObject.SetActive(true));
        Btn("Canvas/LanguageDialog/Chinese", dialog.ChangeChinese);
        Btn("Canvas/LanguageDialog/English", dialog.ChangeEnglish);
        Btn("Canvas/LanguageDialog/Indonesian", dialog.ChangIndonesia);
        Btn("Canvas/LanguageDialog/Back", dialog.BackBtn);
        dialog.gameObject.SetActive(false);
    }

    static void LevelSelect()
    {
        Add<AdSource>("AdSource");
        for (int group = 0; group < 2; group++)
        {
            string page = "Canvas/Levels/Group" + group;
            Add<UIHorizontalScrollItem>(page).group = group;
            for (int nodeIndex = 1; nodeIndex <= 10; nodeIndex++)
            {
                string path = page + "/Level_" + (group * 10 + nodeIndex);
                Add<Button>(path);
                Add<CanvasGroup>(path);
                UILevelNode node = Add<UILevelNode>(path);
                node.nodeIndex = nodeIndex;
                node.textLevel = Txt(path + "/Level");
                node.textRecord = Txt(path + "/Record");
            }
        }
        UISlider slider = Add<UISlider>("Canvas/Slider");
        slider.type = 1;
        slider.pointSprites = new[] { new Sprite(), new Sprite() };
        slider.imgPoints = new[] { Add<Image>("Canvas/Slider/Point") };
    }

    static void Level()
    {
        CarToPoint level = Add<CarToPoint>("GAME_SETTINGS");
        level.TotalLevelCount = 20;
        level.Cube = Obj("Cube");
        Add<BoxCollider>("Cube").isTrigger = true;
        Add<FinishPoint>("Cube");
        // Start and finish points stand above every level's fall line (at most y 300).
        for (int n = 1; n <= level.TotalLevelCount; n++)
        {
            Obj("LevelPoints/Level_" + n + "/StartPoint").transform.position = new Vector3(n * 1000, 400, 0);
            Obj("LevelPoints/Level_" + n + "/FinishPoint").transform.position = new Vector3(n * 1000, 400, 500);
        }

        level.Car = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            string car = "Car_" + i;
            level.Car[i] = Obj(car);
            Obj(car + "/0").transform.position = new Vector3(0, 2, -3);
            Obj(car + "/1").transform.position = new Vector3(0, 1, 0);
            Add<Rigidbody>(car);
            Add<BoxCollider>(car);
            Add<CarState>(car);
            Add<ResurgenceDate>(car);
            level.Car[i].SetActive(false);
        }

        Add<StopCheck>("ControlUI/Control_Gas");
        GoodsConfigontent guide = Add<GoodsConfigontent>("GoodsConfigontent");
        guide.gas = Btn("ControlUI/GasGuide", guide.OnClickGas).gameObject;
        guide.GuidePlane = Obj("ControlUI/GuidePlane");
        guide.gas.SetActive(false);
        guide.GuidePlane.SetActive(false);

        Add<Camera>("Main Camera");
        Add<CamSmoothFollow>("Main Camera");
        Add<CamSmoothFollow_2>("Main Camera").enabled = false;
        Add<CamSmoothFollow_3>("Main Camera").enabled = false;
        Btn("ControlUI/Camera", Add<CameraManager>("Main Camera").OnPressClick);

        level.panelFailed = Obj("Canvas/PanelFailed");
        level.resurgeneButton = Btn("Canvas/PanelFailed/Revive", level.ResurrctionCar);
        Btn("Canvas/PanelFailed/Retry", level.Retry);
        Btn("Canvas/PanelFailed/Menu", level.ExitToStart);

        UISucessPanel success = Add<UISucessPanel>("Canvas/PanelSucess");
        level.panelSucess = success.gameObject;
        success.txtTime = Txt("Canvas/PanelSucess/Time");
        success.txtTime2 = Txt("Canvas/PanelSucess/Time2");
        success.txtRecord = Txt("Canvas/PanelSucess/Record");
        success.txtPercent = Txt("Canvas/PanelSucess/Percent");
        success.imageProgress = Add<Image>("Canvas/PanelSucess/Progress");
        Btn("Canvas/PanelSucess/Next", level.Next);
        Btn("Canvas/PanelSucess/Retry", level.Retry);
        Btn("Canvas/PanelSucess/Levels", level.Yes);

        level.PanelBack = Obj("Canvas/PanelBack");
        Btn("Canvas/PanelBack/Continue", level.Continue);
        Btn("Canvas/PanelBack/Levels", level.Yes);
        Btn("Canvas/PanelBack/Menu", level.ExitToStart);
        Btn("Canvas/Pause", level.Pause);
        level.carLife = Add<Slider>("Canvas/CarLife");
        level.panelFailed.SetActive(false);
        level.PanelBack.SetActive(false);

        Add<BoxCollider>("Adzone_Start").isTrigger = true;
        Add<Adzone>("Adzone_Start").StartPoint = true;
        Add<BoxCollider>("Adzone_Road").isTrigger = true;
        Add<Adzone>("Adzone_Road");
    }

    static void CarSelect()
    {
        CarMananger cars = Add<CarMananger>("CarMananger");
        cars.CarMoney = new[] { 0, 500, 2000 };
        for (int i = 0; i < 3; i++)
        {
            CarRoat car = Add<CarRoat>("CarMananger/Car_" + i);
            car.RoatSpeed = 1f;
            car.gameObject.SetActive(i == 0);
        }
        cars.MyCoins = Txt("Canvas/MyCoins");
        cars.Right = Btn("Canvas/Right", cars.OnNextButtonClick);
        cars.Left = Btn("Canvas/Left", cars.OnPreButtonClick);
        cars.Left.gameObject.SetActive(false);
        cars.Lock = Obj("Canvas/Lock");
        cars.CarSellMoney = Txt("Canvas/Lock/Price");
        cars.BuyButton = Btn("Canvas/Lock/Buy", cars.BuyCarBtnClick);
        cars.UpGrade = Btn("Canvas/UpGrade", cars.ONShowTo);
        cars.StartGame = Btn("Canvas/OK", cars.OnOkButtonClick);
        Btn("Canvas/Shop", cars.OnShopClick);
        cars.TiShiPanel = Obj("Canvas/TiShiPanel");
        cars.TiShiText = Txt("Canvas/TiShiPanel/Text", "Not enough coins");
        cars.GuidePlane = Obj("Canvas/GuidePlane");
        cars.TiShiPanel.SetActive(false);
        cars.GuidePlane.SetActive(false);

        ShopManager shop = Add<ShopManager>("Canvas/ShopPanel");
        cars.ShopPanel = shop.gameObject;
        shop.ShopInfoListText = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ShopInfoList.txt")));
        string[] products = { "noads", "coins001", "coins002", "coins003", "coins004", "coins005" };
        for (int id = 1; id <= products.Length; id++)
        {
            string path = "Canvas/ShopPanel/" + products[id - 1];
            Add<Button>(path);
            GoodsPlay goods = Add<GoodsPlay>(path);
            goods.GoodsId = id;
            goods.sumCoins = cars.MyCoins;
        }
        Btn("Canvas/ShopPanel/Close", cars.OFFShop);
        cars.ShopPanel.SetActive(false);
    }

    static GameObject Obj(string path)
    {
        if (made.TryGetValue(path, out GameObject go)) return go;
        int slash = path.LastIndexOf('/');
        go = new GameObject(path.Substring(slash + 1));
        if (slash >= 0) go.transform.parent = Obj(path.Substring(0, slash)).transform;
        made[path] = go;
        return go;
    }

    static T Add<T>(string path) where T : Component, new()
    {
        return Obj(path).AddComponent<T>();
    }

    static Text Txt(string path, string text = "")
    {
        Text t = Add<Text>(path);
        t.text = text;
        return t;
    }

    static Button Btn(string path, Action onClick)
    {
        Button button = Add<Button>(path);
        button.onClick.AddListener(onClick);
        return button;
    }
}
