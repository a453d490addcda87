/*
 * Drives the game's menu, shop and map selection through the Host harness and the OnScreen
 * helpers. Each test starts the host through Open or ToSelectMap, sets the purse through
 * Economy.instance.money and taps UI objects by name. It then checks the active scene, texts,
 * enabled images and the flags on the car, skin, map and achievement assets loaded with Resources.
 * Each test ends by asserting that EngineHost recorded no exception, so a script that throws fails
 * the test even when every other check holds.
 */
using static OnScreen;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The menu, the shop and the map selection, played through the host's scenes.
public class MenuTests
{
    /// <summary>
    /// Gold is set after Host.Start and before the one-second wait, so the menu runs with that
    /// balance before a test looks at it. The default of 0 leaves nothing to spend.
    /// </summary>
    static void Open(int gold = 0)
    {
        Host.Start();
        Economy.instance.money = gold;
        Host.Wait(1f);
    }

    /// <summary>
    /// One enabled image is taken off the count, so a stat of 3 is expected as four enabled images
    /// under the bar.
    /// </summary>
    static int Bar(string name)
    {
        return Host.Find(name).GetComponentsInChildren<Image>().Count(i => i.enabled) - 1;
    }

    /// <summary>
    /// Looks only at the first Image under the UICheckBuy under the button. The tests read it as
    /// the affordability marker: off at 1000 gold, on at 3000 against the 2,500 buggy.
    /// </summary>
    static bool Notice(string button)
    {
        return Host.Find(button).GetComponentInChildren<UICheckBuy>().GetComponentInChildren<Image>().enabled;
    }

    /// <summary>
    /// Single throws when the folder holds no asset of that name, or more than one, so a missing or
    /// duplicate asset fails the test at this call.
    /// </summary>
    static T Data<T>(string folder, string name) where T : Object
    {
        return Resources.LoadAll<T>(folder).Single(x => x.name == name);
    }

    static void ToSelectMap(int gold)
    {
        Open(gold);
        Tap("BtnPlay");
        Host.Wait(1f);
        // Every test built on this helper fails here if Play does not reach SelectMap within a
        // second.
        Assert.Equal("SelectMap", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StartShowsTemplateCarAndSkinGoldAndSound()
    {
        Open(1234);
        // Together with the second in Open, the menu has run for three seconds before the checks.
        Host.Wait(2f);
        Assert.Equal("MainGamePlay", SceneManager.GetActiveScene().name);
        Assert.True(GameManager.Instance.isInMenu);
        Assert.True(GameManager.Instance.Car.GetComponent<SimpleCarController>().MyCarInfo.isChooseTemplate);
        SpriteRenderer[] parts = GameManager.Instance.Player.GetComponentsInChildren<PlayerSkinsComponent>()
            .Select(p => p.GetComponent<SpriteRenderer>()).ToArray();
        Assert.NotEmpty(parts);
        // The template skin is a paid one: white parts (the free skin the driver starts in is black).
        Assert.All(parts, r => Assert.Equal(Color.white, r.color));
        // 1234 is expected with a group separator, as "1,234".
        Assert.Equal("1,234", Text("TxtGold"));

        // The stored sound setting is applied when the menu comes up.
        StorageLocal.instance._sound = false;
        // The flag changes after the menu is up and the scene is loaded again, so a volume of 0
        // shows the setting is applied each time the menu starts.
        SceneManager.LoadScene("MainGamePlay");
        Host.Wait(1f);
        Assert.Equal(0f, SoundManager.GetVolume());
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void ShopOpensOnVehicleTabSwitchesTabsAndCloses()
    {
        Open();
        // The panels behave as exclusive tabs. The shop opens on the vehicle tab, and after each
        // tab tap the other two panels must be gone.
        Assert.False(On("ShopPn"));
        Tap("BtnShop");
        Assert.True(On("ShopPn") && On("VehiclePn"));
        Assert.False(On("OutfitPn") || On("IAPPn"));
        Tap("BtnOutfit");
        Assert.True(On("OutfitPn"));
        Assert.False(On("VehiclePn") || On("IAPPn"));
        Tap("BtnIAP");
        Assert.True(On("IAPPn"));
        Assert.False(On("VehiclePn") || On("OutfitPn"));
        // Flash-sale packs are left out, so the list should hold one child per other IAP asset.
        int packs = Resources.LoadAll<IAPScriptObjecAble>("IAP").Count(p => !p.isFlashSale);
        Assert.Equal(packs, Host.Find("IAPList").transform.childCount);
        // A rebuild of the list replaces the packs.
        UIIAPController.instance.setonStart();
        Host.Wait(0.1f);
        Assert.Equal(packs, Host.Find("IAPList").transform.childCount);
        Tap("BtnVehicle");
        Assert.True(On("VehiclePn"));
        Assert.False(On("OutfitPn") || On("IAPPn"));
        Tap("BtnShopBack");
        Assert.False(On("ShopPn"));
        // Gold that changes while the shop is closed (the cheat button) leaves it working.
        Tap("BtnSetGold");
        Tap("BtnShop");
        Assert.True(On("VehiclePn"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void CarShopShowsCarRefusesWithoutGoldBuysAndEquips()
    {
        Open(1000);
        Tap("BtnShop");
        // The shop is expected to open on GetAllCars()[2], the third car, as its speed bar shows.
        CarsInfoObjectsAble third = LoadFromResources.instance.GetAllCars()[2];
        Assert.Equal(third._CarInfo.speed, Bar("Speed"));
        Assert.False(Notice("BtnShop"));
        CarsInfoObjectsAble jeep = Data<CarsInfoObjectsAble>("Car/Carinfo", "Car1_Jeep");
        CarsInfoObjectsAble buggy = Data<CarsInfoObjectsAble>("Car/Carinfo", "Car2_Buggy");
        Tap("BtnCar2_Buggy");
        Assert.Equal("2,500", Text("TxtCarPrice"));
        Assert.Equal(buggy._CarInfo.Description, Text("TxtCarDetails"));
        Assert.Equal(new[] { buggy._CarInfo.speed, buggy._CarInfo.Mass, buggy._CarInfo.Supension, buggy._CarInfo.power },
            new[] { Bar("Speed"), Bar("Mass"), Bar("Suspension"), Bar("Power") });
        Assert.Equal("BUY", Text("TxtBuyCar"));

        // 1000 is under the 2,500 price, so the purchase is refused: gold and the bought flag stay
        // as they were, and the BGGold animator plays.
        Tap("BtnBuyCar");
        Assert.Equal(1000, Economy.instance.money);
        Assert.False(buggy.isBuyed);
        Assert.True(Host.Find<Animator>("BGGold").enabled);

        // 3000 covers the price, which leaves 3000 − 2500 = 500. The buggy is then equipped in
        // place of the Jeep, and the marker goes off again at 500.
        Economy.instance.money = 3000;
        Host.Wait(0.1f);
        Assert.True(Notice("BtnShop"));
        Tap("BtnBuyCar");
        Assert.Equal(500, Economy.instance.money);
        Assert.True(buggy.isBuyed && buggy.Equiped);
        Assert.False(jeep.Equiped);
        Assert.Equal("EQUIPED", Text("TxtBuyCar"));
        UIBtnCar button = Host.Find<UIBtnCar>("BtnCar2_Buggy");
        Assert.False(button.isLock);
        Assert.Equal(Color.white, button.BGColor.color);
        Assert.False(Notice("BtnShop"));

        // "EQUIP" rather than "BUY" shows the Jeep is owned. Equipping it costs nothing (gold
        // stays at 500) and unequips the buggy, so only one car is equipped at a time.
        Tap("BtnCar1_Jeep");
        Assert.Equal("EQUIP", Text("TxtBuyCar"));
        Tap("BtnBuyCar");
        Assert.True(jeep.Equiped);
        Assert.False(buggy.Equiped);
        Assert.Equal(500, Economy.instance.money);
        // Gold changes leave the free Jeep equipped, and a tap on a car still clicks once.
        Economy.instance.money = 600;
        Host.Wait(0.1f);
        Assert.True(jeep.Equiped);
        int clicks = SoundManager.Played.Count(c => c == "click");
        Tap("BtnCar2_Buggy");
        Assert.Equal(clicks + 1, SoundManager.Played.Count(c => c == "click"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void OutfitShopShowsSkinRefusesWithoutGoldBuysAndEquips()
    {
        Open(1000);
        Tap("BtnShop");
        Tap("BtnOutfit");
        PlayerSkinsObjectsAble racer = Data<PlayerSkinsObjectsAble>("skins", "Skin2_Racer");
        Tap("BtnSkin2_Racer");
        Assert.Equal("1,500", Text("TxtSkinPrice"));
        Assert.Equal("PRICE:", Text("TxtSkinStatus"));
        Assert.Equal(racer.object_description, Text("TxtSkinDetails"));
        Assert.Equal("BUY", Text("TxtBuySkin"));
        Assert.False(Notice("BtnShop"));
        // An owned skin hides the coin again; the free skin the driver wears shows as equipped.
        Tap("BtnSkin1_Classic");
        Assert.False(Host.Find<Image>("SkinCoin").enabled);
        Assert.Equal("EQUIPED", Text("TxtBuySkin"));
        Tap("BtnSkin2_Racer");

        // Refused because 1000 < 1500: gold and Isbuyed stay unchanged.
        Tap("BtnBuySkin");
        Assert.Equal(1000, Economy.instance.money);
        Assert.False(racer.Isbuyed);
        Assert.True(Host.Find<Animator>("BGGold").enabled);

        // 2000 − 1500 leaves 500. The Single check below requires the Racer to become the only
        // equipped skin.
        Economy.instance.money = 2000;
        Host.Wait(0.1f);
        Assert.True(Notice("BtnShop"));
        Tap("BtnBuySkin");
        Assert.Equal(500, Economy.instance.money);
        Assert.True(racer.Isbuyed && racer.Equiped);
        Assert.Equal("EQUIPED", Text("TxtBuySkin"));
        Assert.False(Host.Find<UIBtnSkin>("BtnSkin2_Racer").isLock);
        Assert.False(Notice("BtnShop"));
        Assert.Single(LoadFromResources.instance.GetAllSkins().Where(s => s.Equiped));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AchievementStarShowsWhenAnAchievementIsFinished()
    {
        Open();
        Assert.False(On("AchievementStar"));
        AchievementScriptObjectable first = LoadFromResources.instance.GetAllAchievement()[0];
        // Only the data flag is set, with no tap, and that is enough for the star to show after a
        // short wait.
        first.IsEndMission = true;
        Host.Wait(0.1f);
        Assert.True(On("AchievementStar"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void PlayGoesThroughLoadingToSelectMap()
    {
        Open();
        // Host.Tap returns null on success, the same check OnScreen.Tap makes. It is called
        // directly here so the Loading scene can be seen before any wait.
        Assert.Null(Host.Tap("BtnPlay"));
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        Assert.Equal("SelectMap", StorageLocal.instance.GetCurrentLevel());
        Assert.False(GameManager.Instance.isInMenu);
        Host.Wait(0.5f);
        Assert.Equal("SelectMap", SceneManager.GetActiveScene().name);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void MapSelectionListsMapsAndShowsTheTappedOne()
    {
        ToSelectMap(0);
        AdsStandIn.SetRewardedReady(true);
        UIBtnSelectMap[] tiles = Host.Find("MapList").GetComponentsInChildren<UIBtnSelectMap>();
        // Tiles come in ID order 0, 1, 2 with labels one higher, so BtnMap#2 is the map with ID 1.
        Assert.Equal(new[] { 0, 1, 2 }, tiles.Select(t => t.MapInfo.ID));
        Assert.Equal(new[] { "1", "2", "3" }, tiles.Select(t => t.UINumberName.text));
        MapsInfoScriptObjectAble boxes = tiles[1].MapInfo;

        Tap("BtnMap#1");
        Tap("BtnMap#2");
        // Only the second outline stays on, so a new selection clears the old one.
        Assert.Equal(new[] { false, true, false }, tiles.Select(t => t.Outline.enabled));
        Assert.Equal(boxes.MapName, Text("TxtMapName"));
        Assert.Equal("2", Text("TxtLevel"));
        Assert.Equal("5,000", Text("TxtMapPrice"));
        Assert.Equal(boxes.MapMission.MissionMap.Mission3, Text("TxtMission3"));
        Assert.Equal("+" + boxes.MapMission.MissionMap.MissionVal1, Text("TxtReward1"));
        // With no gold, the map with ID 1 offers unlock and free trial in place of Play. The first
        // map plays at once.
        Assert.True(On("BtnUnlock") && On("BtnFreeTrial"));
        Assert.False(On("BtnPlay"));

        Tap("BtnMap#1");
        Assert.True(On("BtnPlay"));
        Assert.False(On("BtnUnlock") || On("BtnFreeTrial"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void UnlockMapTakesThePriceOrShowsNotEnoughWithVideosNeeded()
    {
        Open();
        Assert.False(On("CanBuyMap"));
        Economy.instance.money = 16000;
        Host.Wait(0.1f);
        Assert.True(On("CanBuyMap"));
        // Gold that changes as the menu loads again, before its scripts start.
        SceneManager.LoadScene("MainGamePlay");
        EngineHost.Step();
        Economy.instance.money = 16000;
        Host.Wait(0.1f);
        Assert.True(On("CanBuyMap"));
        Tap("BtnPlay");
        Host.Wait(1f);
        UIBtnSelectMap[] tiles = Host.Find("MapList").GetComponentsInChildren<UIBtnSelectMap>();
        // A tile's lock animator flag is read as "affordable now": both locked maps qualify at
        // 16000, but only the second does once the purchase leaves 11000.
        bool CanOpen(int i) => tiles[i].ImgLock.GetComponent<Animator>().GetBool("lockcanopen");
        Assert.True(CanOpen(1) && CanOpen(2));

        Tap("BtnMap#2");
        Tap("BtnUnlock");
        Assert.True(On("BGBuyMap"));
        Tap("BtnBuyMapOK");
        // 16000 − 5000 = 11000.
        Assert.Equal(11000, Economy.instance.money);
        Assert.True(tiles[1].MapInfo.IsBuyed);
        Assert.False(On("BGBuyMap"));
        Assert.True(On("BtnPlay"));
        Assert.False(On("BtnUnlock"));
        Assert.False(CanOpen(2));

        Tap("BtnMap#3");
        Tap("BtnUnlock");
        Assert.True(On("BGNotEnough") && On("Note"));
        // Too little gold shows BGNotEnough with the Note and a count of 8 videos, and takes no
        // gold.
        Assert.Equal("8", Text("TxtVideos"));
        Assert.Equal(11000, Economy.instance.money);
        Assert.False(tiles[2].MapInfo.IsBuyed);
        Economy.instance.money = 15000;
        Host.Wait(0.1f);
        Assert.False(On("Note"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void PlayingAMapStoresItAndLoadsItsLevel()
    {
        Open();
        // Marking Map1_Boxes bought makes the second tile playable without paying.
        Data<MapsInfoScriptObjectAble>("Maps", "Map1_Boxes").IsBuyed = true;
        Tap("BtnPlay");
        Host.Wait(1f);
        Tap("BtnMap#2");
        Assert.Null(Host.Tap("BtnPlay"));
        // The map with ID 1 is stored as "LV1", the same "LV" + ID naming PropsTests uses.
        // LogicManager then holds it as a normal play, not a free trial.
        Assert.Equal("LV1", StorageLocal.instance.GetCurrentLevel());
        Host.Wait(1f);
        Assert.Equal("LV1", SceneManager.GetActiveScene().name);
        Assert.Equal(1, LogicManager.instance.CurrrentMap.ID);
        Assert.False(LogicManager.instance.isFreeTrial);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void BackReturnsThroughLoadingToTheMenu()
    {
        ToSelectMap(0);
        // Back also passes through Loading and lands in the menu with the menu flag set.
        Assert.Null(Host.Tap("BtnBack"));
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        Host.Wait(1f);
        Assert.Equal("MainGamePlay", SceneManager.GetActiveScene().name);
        Assert.True(GameManager.Instance.isInMenu);
        Assert.True(On("BtnShop"));
        Assert.Empty(EngineHost.Exceptions);
    }
}
