// Scene builders of the menu scenes (MainGamePlay: the main menu and its shop; Loading; SelectMap), the root object
// kept across scenes, and the shop panels (cars, outfits, coin packs) that the level scenes' shop reuses. The menu
// also holds the store's and ads' entry points: remove-ads, free coins for a video, the flash sale, the leaderboard.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static partial class Host
{
    static GameObject iapPrefab, mapPrefab, salePrefab;

    static T[] All<T>(string folder) where T : Object
    {
        return Resources.LoadAll<T>(folder);
    }

    // What the game keeps between scenes: GameManager (which marks the object DontDestroyOnLoad), the current map,
    // the store and the pool.
    static void GameRoot()
    {
        GameObject root = Go("GameRoot");
        Add<GameManager>(root);
        Add<LogicManager>(root);
        Add<Purchaser>(root);
        Add<SimplePool>(root, "objectPrefabs", PoolPrefabs.ToArray(), "amountToBuffer",
            PoolPrefabs.Select(p => 20).ToArray());
    }

    static void MainGamePlay()
    {
        Add<LevelManager>(Go("LevelManager"), "PlayerPrefab", PlayerPrefab, "PlayerPrefabMotor", PlayerPrefabMotor);
        GameObject canvas = Go("Canvas");
        UIStartScene start = Add<UIStartScene>(canvas);
        UIHUDStartScene hud = Add<UIHUDStartScene>(canvas);
        GoldBar(canvas);
        // An interstitial on the way to the maps (skipped once after an x2-gold video at a finish).
        Button play = Btn("BtnPlay", canvas, start.ShowIntertial, start.LoadPlayGame);
        Add<UINoteCheckBuymap>(play.gameObject, "note", Mark(Img("CanBuyMap", play.gameObject)));
        Button shop = Btn("BtnShop", canvas, () => hud.setButtonShop("Shop"));
        Notice(shop);
        Button sound = Btn("BtnSound", canvas);
        sound.onClick.AddListener(Add<BtnSound>(sound.gameObject, "ImgSound", sound.gameObject,
            "ImgOn", new Sprite { name = "SoundOn" }, "ImgOFF", new Sprite { name = "SoundOff" }).CheckSound);
        Button achievement = Btn("BtnAchievement", canvas, () => hud.setButtonShop("Achievement"));
        Add<UIBtnAchievement>(achievement.gameObject, "AnimatorStar", Mark(Go("AchievementStar", achievement.gameObject)));
        Button noAds = Btn("BtnNoAds", canvas, () => hud.setButtonShop("remove-ads"));
        Btn("BtnFreeCoins", canvas, start.BtnWatchVideo_Click);
        Btn("BtnVideoReward", canvas, start.ShowReward);
        Button board = Btn("BtnLeaderboard", canvas);
        board.onClick.AddListener(Add<LeaderBroadController>(board.gameObject).ShowLeaderBroad);
        Btn("BtnSetGold", canvas, start.setgold);

        GameObject shopPn = Panel("ShopPn", canvas, false);
        UIShopPn tabs = Add<UIShopPn>(shopPn, "BGImage", shopPn, "TopName", Img("TopName", shopPn));
        // No notices on the tabs: a UICheckBuy in the closed shop fails on a gold change (see OnChangeGoldEvent).
        Button vehicle = Btn("BtnVehicle", shopPn, () => hud.setButtonShop("vehicle"), tabs.BtnVehicle_Click);
        Button outfit = Btn("BtnOutfit", shopPn, () => hud.setButtonShop("outfit"), tabs.BtnAvatark_Click);
        Button iap = Btn("BtnIAP", shopPn, () => hud.setButtonShop("in-app"));
        Btn("BtnShopBack", shopPn, () => hud.setButtonShop("back"));
        GameObject cars = CarShop(shopPn), skins = SkinShop(shopPn), packs = IapShop(shopPn, "IAPPn", true, false);
        Add<UIShopMainGame>(packs);
        With(tabs, "BtnVehicle", vehicle.gameObject, "BtnAvatar", outfit.gameObject, "BGCarsPn", cars, "BGAvatarPn", skins);

        GameObject achievements = Panel("AchievementPn", canvas, false);
        Btn("BtnAchievementBack", achievements, () => hud.setButtonShop("back_achievement"));
        GameObject removeAds = Panel("RemoveAdsPn", canvas, false);
        Btn("BtnBuyNoAds", removeAds, start.purchaseAds);
        Btn("BtnNoAdsBack", removeAds, () => hud.setButtonShop("remove-ads-off"));
        GameObject sale = Panel("FlashSalePn", canvas, false);
        GameObject saleList = Go("SaleList", sale);
        salePrefab = salePrefab ?? PackItem(true);
        Add<UIFlashSalesControl>(saleList, "_scroll", Add<ScrollRect>(saleList), "pref", salePrefab);
        Btn("BtnFlashSaleX", sale, () => hud.setButtonShop("flash-sale"));
        Button saleBtn = Btn("BtnFlashSale", canvas, () => hud.setflashsale(true));
        Add<FlashSaleController>(canvas, "pnFs", sale, "btnFs", saleBtn.gameObject,
            "txtTime", Txt("TxtSaleTime", saleBtn.gameObject));
        With(hud, "ShopPn", shopPn, "VehiclePn", cars, "Outfitpn", skins, "IAPpn", packs, "btnVehicle", vehicle.gameObject,
            "btnOutfit", outfit.gameObject, "btnIAP", iap.gameObject, "Achievement", achievements, "PnremoveAds", removeAds,
            "BtnAds", noAds.gameObject, "flashsale", sale);
    }

    static void Loading()
    {
        GameObject canvas = Go("Canvas");
        Add<UILoading>(canvas);
    }

    static void SelectMap()
    {
        GameObject canvas = Go("Canvas");
        UIBGSelect select = Add<UIBGSelect>(canvas);
        GoldBar(canvas);
        Btn("BtnBack", canvas, select.back);
        Add<UISelectMapController>(Go("MapList", canvas), "PrefSelect", mapPrefab = mapPrefab ?? MapItem());
        // The buttons start before BGSelectMapsInfo hides those the first map does not offer.
        GameObject buttons = Go("MapButtons", canvas);
        Button trial = Btn("BtnFreeTrial", buttons), unlock = Btn("BtnUnlock", buttons), play = Btn("BtnPlay", buttons);
        Add<btnFreeTrial>(trial.gameObject, "MyButton", trial);
        Add<btnUnlockMap>(unlock.gameObject, "MyButton", unlock);
        MapsInfoScriptObjectAble first = All<MapsInfoScriptObjectAble>("Maps").OrderBy(m => m.ID).FirstOrDefault();
        Add<UIBtnMapPlay>(play.gameObject, "MyButton", play, "MapInfo", first);
        GameObject info = Go("MapInfo", canvas);
        Add<BGSelectMapsInfo>(info, "MyMapInfo", first,
            "txtNameGoal", Txt("TxtMapName", info), "txtLevelVal", Txt("TxtLevel", info), "txtGold", Txt("TxtMapPrice", info),
            "txtContentMission1", Txt("TxtMission1", info), "txtReward1", Txt("TxtReward1", info),
            "txtContentMission2", Txt("TxtMission2", info), "txtReward2", Txt("TxtReward2", info),
            "txtContentMission3", Txt("TxtMission3", info), "txtReward3", Txt("TxtReward3", info),
            "BtnFreeTrial", trial.gameObject, "BtnUnLock", unlock.gameObject, "BtnPlayGame", play.gameObject);

        GameObject buyMap = Panel("BGBuyMap", canvas, false);
        UIBGBuyMap buy = Add<UIBGBuyMap>(buyMap);
        Btn("BtnBuyMapOK", buyMap, buy.BtnOk_Click);
        Btn("BtnBuyMapX", buyMap, buy.BtnX_Click);
        GameObject notEnough = Panel("BGNotEnough", canvas, false);
        UIBGEnough enough = Add<UIBGEnough>(notEnough);
        GameObject note = Go("Note", notEnough);
        // On the canvas, so that it counts the videos before the panel first opens.
        Add<UINote>(canvas, "Note", note, "textnumber", Txt("TxtVideos", note));
        Button video = Btn("BtnWatchVideo", notEnough, enough.WatchVideo);
        video.onClick.AddListener(Add<UIBtnWatchvideo>(video.gameObject).BtnWatchVideo_Click);
        Btn("BtnOpenShop", notEnough, enough.OpenShop);
        Btn("BtnNotEnoughX", notEnough, () => select.SetBGNotEnough(false));
        GameObject packs = IapShop(canvas, "PpIAP", false);
        Btn("BtnIAPBack", packs, () => select.SetppIAP(false));
        With(select, "BGBuyMap", buyMap, "BGNotEnough", notEnough, "LoaddingPn", Panel("LoadingPn", canvas), "ppIAP", packs);
    }

    // The gold shown top right; its background plays the not-enough animation (printed *BGGold while it runs).
    static void GoldBar(GameObject parent)
    {
        GameObject bg = Go("BGGold", parent);
        Add<UIBGGoldpn>(bg, "_Anim", Mark(Add<Animator>(bg)));
        Add<UItxtGoldTopRight>(Txt("TxtGold", bg, "0").gameObject);
    }

    // A notice on a button while a car or skin that is not owned is affordable (printed *Notice).
    static void Notice(Button button)
    {
        GameObject check = Go("CheckBuy", button.gameObject);
        Add<UICheckBuy>(check, "checkcar", true, "checkskin", true);
        Mark(Img("Notice", check));
    }

    /// <summary>
    /// The car shop: a button per car, the selected car's banner, price, description and stat bars, and Buy/Equip.
    /// </summary>
    public static GameObject CarShop(GameObject parent)
    {
        GameObject pn = Panel("VehiclePn", parent);
        GameObject list = Go("CarList", pn);
        UIBtnCar[] buttons = All<CarsInfoObjectsAble>("Car/Carinfo").Select(car =>
        {
            Button b = Btn("Btn" + car.name, list);
            GameObject canBuy = Mark(Go("CanBuy", b.gameObject));
            Add<uicheckbuyitem>(canBuy);
            return Add<UIBtnCar>(b.gameObject, "_MyButton", b, "BGColor", b.gameObject, "Avatar", Img("Icon", b.gameObject),
                "BGLock", Mark(Img("Lock", b.gameObject)), "CheckBuyUI", canBuy, "_CarInfoObj", car);
        }).ToArray();
        Add<UICarContent>(list, "MyUIBtnCars", buttons);
        GameObject info = Go("CarInfo", pn);
        GameObject price = Go("CarPrice", info);
        Add<UICarInfoPn>(info, "AvartarBanner", Img("Banner", info), "NameCar", Img("CarName", info), "GoldCar", price,
            "txtGold", Txt("TxtCarPrice", price));
        GameObject details = Go("CarDetails", pn);
        Add<UIBtnCarDetails>(details, "txtPrice", Txt("TxtCarStatus", details), "CarDetails", Txt("TxtCarDetails", details));
        foreach (UIHealCars.StateHealCar stat in new[] { UIHealCars.StateHealCar.Speed, UIHealCars.StateHealCar.Mass,
            UIHealCars.StateHealCar.Supension, UIHealCars.StateHealCar.Power })
        {
            GameObject bar = Go(stat == UIHealCars.StateHealCar.Supension ? "Suspension" : stat.ToString(), pn);
            Add<Image>(bar);
            for (int i = 0; i < 5; i++)
            {
                Img("Bar", bar);
            }
            Add<UIHealCars>(bar, "_State", stat);
        }
        Button buy = Btn("BtnBuyCar", pn);
        Add<UIBtnGold>(buy.gameObject, "txtGold", Txt("TxtBuyCar", buy.gameObject),
            "BackGroundLock", Mark(Img("LockBuyCar", buy.gameObject)));
        return pn;
    }

    /// <summary>
    /// The outfit shop: a button per skin, the selected skin's banner, price, description and skill icon, and Buy/Equip.
    /// </summary>
    public static GameObject SkinShop(GameObject parent)
    {
        GameObject pn = Panel("OutfitPn", parent);
        GameObject list = Go("SkinList", pn);
        UIBtnSkin[] buttons = All<PlayerSkinsObjectsAble>("skins").Select(skin =>
        {
            Button b = Btn("Btn" + skin.name, list);
            return Add<UIBtnSkin>(b.gameObject, "_MyButton", b, "BGColor", b.gameObject, "Avatar", Img("Icon", b.gameObject),
                "BGLock", Mark(Img("Lock", b.gameObject)), "UIiconcheckbuy", Mark(Go("CanBuy", b.gameObject)), "InfoSkin", skin);
        }).ToArray();
        Add<UISkinContent>(list, "MyUIBtnSkins", buttons);
        GameObject info = Go("SkinInfo", pn);
        GameObject price = Go("SkinPrice", info);
        Add<UISkinInfo>(info, "AvartarBanner", Img("SkinBanner", info), "NameCar", Img("SkinName", info), "GoldCar", price,
            "txtGold", Txt("TxtSkinPrice", price));
        GameObject details = Go("SkinDetails", pn);
        Add<UIBtnSkinDetails>(details, "txtPrice", Txt("TxtSkinStatus", details), "CarDetails", Txt("TxtSkinDetails", details),
            "ImgLink", Img("SkinLink", details), "IconSkillSpecial", Mark(Img("SkillIcon", details)));
        Button buy = Btn("BtnBuySkin", pn);
        Add<UIBtnGoldBuySkin>(buy.gameObject, "txtGold", Txt("TxtBuySkin", buy.gameObject),
            "CarShopImages", new[] { Mark(Img("SkinCoin", buy.gameObject)) }, "BackGroundLock", Mark(Img("LockBuySkin", buy.gameObject)));
        return pn;
    }

    /// <summary>
    /// The coin packs (not the flash sales), listed by UIIAPController from the BtnPack prefab (a BtnIAP) when the
    /// panel first shows; in the menu's shop the controller is left disabled and UIShopMainGame has it list them.
    /// </summary>
    public static GameObject IapShop(GameObject parent, string name, bool active = true, bool lists = true)
    {
        GameObject pn = Panel(name, parent, active);
        GameObject scroll = Go("IAPScroll", pn), list = Go("IAPList", scroll);
        ScrollRect rect = Add<ScrollRect>(scroll);
        rect.content = Add<RectTransform>(list);
        Add<UIIAPController>(list, "MyScroll", rect, "pref", iapPrefab = iapPrefab ?? PackItem(false)).enabled = lists;
        return pn;
    }

    // A coin pack (BtnIAP), or a flash-sale pack (btnIapSales, also with its sale gold): name, price or *Video, gold,
    // *NoAds, and stars that show one by one.
    static GameObject PackItem(bool sale)
    {
        GameObject p = Prefab(sale ? "BtnSalePack" : "BtnPack");
        object[] fields = { "MyButton", Add<Button>(p), "BGGold", Img("PackBG", p), "ImgGold", Img("PackCoin", p),
            "txtNamePack", Txt("TxtPackName", p), "txtPrice", Txt("TxtPackPrice", p), "txtGold", Txt("TxtPackGold", p),
            "txtSkin", Txt("TxtPackSkin", p), "txtVehicle", Txt("TxtPackVehicle", p), "ImgVideo", Mark(Img("Video", p)),
            "RemoveAds", Mark(Img("NoAds", p)),
            sale ? "Stars" : "Star", Enumerable.Range(0, 5).Select(i => Mark(Go("PackStar", p, false))).ToArray() };
        if (sale)
        {
            Add<btnIapSales>(p, fields.Concat(new object[] { "txtGoldFs", Txt("TxtPackSaleGold", p) }).ToArray());
        }
        else
        {
            Add<BtnIAP>(p, fields);
        }
        return p;
    }

    // A map tile: name, number, lock (printed *Lock; *LockOpen while the map is affordable) and selection outline.
    static GameObject MapItem()
    {
        GameObject p = Prefab("BtnMap");
        Add<Image>(p);
        Button b = Add<Button>(p);
        GameObject bgLock = Go("Lock", p), icon = Go("LockOpen", bgLock);
        Add<Image>(icon);
        Add<Animator>(icon);
        Mark(icon, go => go.GetComponent<Animator>().GetBool("lockcanopen"));
        // On the lock image itself: its Setup drives the Animator of its own object.
        Add<UISelectMapCheckBuyMap>(icon, "imglock", icon);
        Add<UIBtnSelectMap>(p, "MyButton", b, "BGMap", p, "UIMapName", Txt("TxtName", p), "UINumberName", Txt("TxtNumber", p),
            "BGLock", Mark(Add<Image>(bgLock)), "ImgLock", icon, "Outline", Mark(Img("Outline", p)));
        return p;
    }
}
