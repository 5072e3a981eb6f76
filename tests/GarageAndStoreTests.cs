// Bike and rider selection, the upgrade page, coin packs, sharing and the promo code.
using System;
using System.Linq;
using System.Reflection;
using BalaTMGameSetupOct;
using UnityEngine;
using Xunit;

public class GarageAndStoreTests : GameTest
{
    static GameObject[] Row(string name, int count) => Enumerable.Range(0, count).Select(i => Obj(name + i)).ToArray();

    // The BikeSelection or CharacterSelection scene: the saved unlocks, the turntable and its buttons.
    static RotateObjectByUser Picker(bool bike)
    {
        RotateObjectByUser picker = null;
        EngineHost.Build(() =>
        {
            Obj("Unlocks").AddComponent<UnlockSetter>();
            var stand = Obj("RotatingObject");
            Obj("Turntable", stand);
            stand.AddComponent<PurchaseItem>();
            picker = stand.AddComponent<RotateObjectByUser>();
            picker.bike = bike;
            picker._items = Row("Item", 3);
            picker._names = Row("Name", 3);
            picker._powerBars = Row("Power", 3);
            picker._next = Button("NEXT_ITEM", 0.9f, 0.5f);
            picker._prev = Button("PREV_ITEM", 0.1f, 0.5f);
            picker._buyItem = Button("BUY BOTTON", 0.5f, 0.2f);
            picker._select = Button("SELECT", 0.5f, 0.1f);
            picker._selectSymbol = Gui("Tick", 0.5f, 0.8f);
            picker._coinText = Text("Coins");
            picker._itemCost = Text("ItemCost");
            picker._lockSymbol = Obj("Lock");
            picker._particleEffect = EngineHost.Prefab("Particles/Burst", root => { });
        });
        EngineHost.Run(1.1f);
        return picker;
    }

    static void Turn(GUITexture button)
    {
        ClickOn(button);
        EngineHost.Run(1.6f);
    }

    [Fact]
    public void BikeSelectionShowsTheCostBuysWithCoinsAndSelects()
    {
        PlayerPrefs.SetInt("TotalCoins", 7000);
        var picker = Picker(bike: true);
        Assert.Equal("7000", picker._coinText.text);

        Turn(picker._next);
        Assert.True(picker._items[1].activeInHierarchy);
        Assert.False(picker._items[0].activeInHierarchy);
        Assert.True(picker._buyItem.enabled && picker._itemCost.enabled && picker._lockSymbol.activeInHierarchy);
        Assert.Equal("5000", picker._itemCost.text);
        Assert.False(picker._select.enabled);

        ClickOn(picker._buyItem);
        Assert.Equal(2000, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("1_1_0_0_0_", PlayerPrefs.GetString("UnlockedBikes"));
        Assert.Equal("2000", picker._coinText.text);
        Assert.False(picker._buyItem.enabled || picker._lockSymbol.activeInHierarchy);

        ClickOn(picker._select);
        Assert.Equal(1, StaticVariables.bikeNumber);
        Assert.True(picker._selectSymbol.enabled);

        Turn(picker._prev);
        Assert.True(picker._items[0].activeInHierarchy);
        Assert.False(picker._selectSymbol.enabled);
        NoErrors();
    }

    [Fact]
    public void TooFewCoinsBuyNoRider()
    {
        PlayerPrefs.SetInt("TotalCoins", 3000);
        var picker = Picker(bike: false);
        Turn(picker._next);
        Assert.Equal("5000", picker._itemCost.text);

        ClickOn(picker._buyItem);
        Assert.Equal(3000, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("1_0_0_0_0", PlayerPrefs.GetString("UnlockedCharacters"));
        Assert.True(picker._buyItem.enabled && picker._lockSymbol.activeInHierarchy);
        Assert.Equal(0, StaticVariables.unlockedCharacters[1]);
        NoErrors();
    }

    [Fact]
    public void UpgradePageChoosesACategoryAndPagesThroughIt()
    {
        UpgradePageNew page = null;
        EngineHost.Build(() => page = Layouts.UpgradePage());
        EngineHost.Run(0.6f);
        Assert.Equal(1f, page.chooseBike.color.a);
        Assert.Equal(-0.17f, page.BikesAndBtns.transform.localPosition.y, 3);
        Assert.Equal(-0.404f, page.allBikesIn.transform.localPosition.y, 3);

        ClickOn(page.ChooseHelmat);
        EngineHost.Run(1.3f);
        Assert.Equal(1f, page.ChooseHelmat.color.a);
        Assert.Equal(0.35f, page.chooseBike.color.a, 3);
        Assert.Equal(-0.17f, page.HelmatsAndBtns.transform.localPosition.y, 3);
        Assert.Equal(-0.6f, page.BikesAndBtns.transform.localPosition.y, 3);
        Assert.Equal(-0.404f, page.allHelmatsIn.transform.localPosition.y, 3);
        Assert.Equal(-0.7f, page.allBikesIn.transform.localPosition.y, 3);
        Assert.Equal(1.5f, GameObject.Find("Bikedetails").transform.position.y, 3);
        Assert.Equal("Available", GameObject.Find("Buy").guiTexture.texture.name);
        Assert.Equal("", GameObject.Find("Cost").guiText.text);

        ClickOn(GameObject.Find("nextUpgradeHelmat").guiTexture);
        EngineHost.Run(0.9f);
        Assert.Equal(0.39f, page.allHelmatsIn.transform.localPosition.x, 3);
        ClickOn(GameObject.Find("prevUpgradeHelmat").guiTexture);
        EngineHost.Run(0.9f);
        Assert.Equal(1.39f, page.allHelmatsIn.transform.localPosition.x, 3);
        NoErrors();
    }

    [Fact]
    public void AStuntLevelDressesTheRiderAndBikeFromTheMenuValues()
    {
        // The outfit pack and bike worn. No code of the game sets them: the upgrade page has no buy step.
        Menu.countpack = 2;
        Menu.countbike = 3;
        GameObject helmet = null, seat = null;
        EngineHost.SceneLoader = scene =>
        {
            helmet = Obj("Helmet");
            helmet.AddComponent<MeshRenderer>();
            var dress = helmet.AddComponent<Helmetchange>();
            (dress.Jersey = Obj("Jersey", helmet)).AddComponent<MeshRenderer>();
            (dress.Paint = Obj("Pants", helmet)).AddComponent<MeshRenderer>();
            seat = Obj("Seat");
            seat.AddComponent<MeshRenderer>().sharedMaterial = EngineHost.NewMaterial("seat");
            seat.AddComponent<biketexturechange>();
        };
        EngineHost.LoadScene("LEVEL1");
        EngineHost.Step();

        Assert.Equal("Helmet2", helmet.renderer.material.mainTexture.name);
        Assert.Equal("jersy2", GameObject.Find("Jersey").renderer.material.mainTexture.name);
        Assert.Equal("pant2", GameObject.Find("Pants").renderer.material.mainTexture.name);
        Assert.Equal("Seat3", seat.renderer.material.mainTexture.name);
        NoErrors();
    }

    // The PurchaseStore scene: the store pages on the main camera, the billing buttons, the packs.
    static PurchseStore Store()
    {
        PurchseStore store = null;
        EngineHost.SceneLoader = scene =>
        {
            var camera = Obj("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            store = camera.AddComponent<PurchseStore>();
            store._packs = Enumerable.Range(0, 6).Select(i => Gui("Pack" + i, 0.2f + 0.3f * (i % 3), i < 3 ? 0.31f : 1.4f)).ToArray();
            store._buy = Enumerable.Range(0, 6).Select(i => Button("BUY" + i, 0.2f + 0.3f * (i % 3), (i < 3 ? 0.31f : 1.4f) - 0.15f, store._packs[i].gameObject)).ToArray();
            store._next = Button("NEXT_STOREITEM", 0.95f, 0.9f);
            store._back = Button("PREV_STOREITEM", 0.05f, 0.9f);
            Obj("Billing").AddComponent<ClickEventManager>();
        };
        EngineHost.LoadScene("PurchaseStore");
        EngineHost.Step();
        return store;
    }

    static void PurchaseSucceeds(string pack)
    {
        var raise = (Action<GooglePurchase>)typeof(GoogleIABManager)
            .GetField("purchaseSucceededEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        raise(new GooglePurchase { productId = "com.integer.motocycleghostdriving3d." + pack });
    }

    static int Queries() => EngineHost.Log.Count(l => l.StartsWith("queryInventorySucceededEvent. total purchases: 0"));

    [Fact]
    public void CoinPacksAskBillingWhichAnswersUnpaidAndTheStorePages()
    {
        var store = Store();
        Assert.Equal(1, Queries());
        Assert.False(store._back.enabled || store._buy[3].enabled);

        for (int i = 0; i < 3; i++) ClickOn(store._buy[i]);
        ClickOn(store._next);
        EngineHost.Run(1.1f);
        Assert.Equal(0.31f, store._packs[4].transform.position.y, 3);
        Assert.Equal(1.4f, store._packs[1].transform.position.y, 3);
        Assert.True(store._back.enabled && store._buy[4].enabled);
        Assert.False(store._next.enabled || store._buy[1].enabled);
        for (int i = 3; i < 6; i++) ClickOn(store._buy[i]);

        Assert.Equal(7, Queries());
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
        Assert.All(store._buy, b => Assert.True(b.gameObject.activeInHierarchy));
        Assert.Equal("false", PlayerPrefs.GetString(GameEnums.UltraPackBtn));

        ClickOn(store._back);
        EngineHost.Run(1.1f);
        Assert.Equal(0.31f, store._packs[1].transform.position.y, 3);
        Assert.True(store._buy[1].enabled && store._next.enabled);
        NoErrors();
    }

    [Fact]
    public void APaidPackCreditsItsCoinsAndLeavesTheStoreForGood()
    {
        PlayerPrefs.SetInt("TotalCoins", 100);
        PlayerPrefs.SetString(GameEnums.BoosterPackBtn, "true");
        var store = Store();
        Assert.False(store._buy[1].gameObject.activeInHierarchy);

        ClickOn(store._buy[2]);
        PurchaseSucceeds("minipack");
        PurchaseSucceeds("ultrapack");
        Assert.Equal(202100, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
        Assert.False(store._buy[0].gameObject.activeInHierarchy || store._buy[5].gameObject.activeInHierarchy);
        Assert.True(store._buy[2].gameObject.activeInHierarchy);
        NoErrors();
    }

    [Fact]
    public void TheMenuStorePageSwitchesBetweenPaidAndFreeCoinsAndGoesBack()
    {
        EngineHost.Build(() =>
        {
            var menu = Obj("Menu").AddComponent<Menu_Vallavex>();
            (menu.menuPage = Obj("MenuPage")).transform.position = new Vector3(0, -1.5f, 0);
            menu.storePage = Obj("StorePage");
            Obj("Store").AddComponent<storePageNew>();
            Gui("backStorePage", 0.05f, 0.95f);
            Gui("buyCoinsNewBtn", 0.3f, 0.85f);
            Gui("buyCoinsFreeBtn", 0.7f, 0.85f);
            Obj("FreeCoinsNew", menu.storePage);
            Obj("BuyCoinsNew", menu.storePage);
        });
        EngineHost.Run(0.6f);
        var free = GameObject.Find("buyCoinsFreeBtn").guiTexture;
        Assert.Equal(0.2f, free.color.a, 3);

        ClickOn(free);
        EngineHost.Run(0.9f);
        Assert.Equal(0.37f, GameObject.Find("FreeCoinsNew").transform.localPosition.y, 3);
        Assert.Equal(-0.4f, GameObject.Find("BuyCoinsNew").transform.localPosition.y, 3);
        Assert.Equal(1f, GameObject.Find("buyCoinsNewBtn").guiTexture.color.a);

        ClickOn(GameObject.Find("buyCoinsNewBtn").guiTexture);
        EngineHost.Run(0.9f);
        Assert.Equal(0.37f, GameObject.Find("BuyCoinsNew").transform.localPosition.y, 3);
        Assert.Equal(1f, free.color.a);

        ClickOn(GameObject.Find("backStorePage").guiTexture);
        EngineHost.Run(0.6f);
        Assert.Equal(0f, GameObject.Find("MenuPage").transform.position.y);
        Assert.Equal(-1.5f, GameObject.Find("StorePage").transform.position.y, 3);
        NoErrors();
    }

    [Fact]
    public void SharingAndMoreGamesOpenTheirPagesAndAPromoCodeUnlocksNothing()
    {
        PlayerPrefs.SetString("UnlockedLevels", "1_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0");
        string[] names = { "WHATSAPP", "FACEBOOK", "TWITTER", "FMESSANGER", "MORE GAMES", "PROMO CODE" };
        GUITexture[] buttons = null;
        EngineHost.Build(() => buttons = names.Select((n, i) => Button(n, 0.1f + 0.15f * i, 0.5f)).ToArray());
        EngineHost.Step();
        foreach (var button in buttons) ClickOn(button);

        Assert.Equal(5, EngineHost.OpenedURLs.Count);
        Assert.StartsWith("whatsapp://send?text=I+am+Playing", EngineHost.OpenedURLs[0]);
        Assert.StartsWith("https://www.facebook.com/sharer/", EngineHost.OpenedURLs[1]);
        Assert.StartsWith("https://twitter.com/intent/tweet?text=", EngineHost.OpenedURLs[2]);
        Assert.StartsWith("fb-messenger://share?link=", EngineHost.OpenedURLs[3]);
        Assert.EndsWith("/moregames/", EngineHost.OpenedURLs[4]);
        Assert.Contains("promo code YOUR_PROMO_CODE not accepted", EngineHost.Log);
        Assert.Equal("1_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0", PlayerPrefs.GetString("UnlockedLevels"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
        NoErrors();
    }
}
