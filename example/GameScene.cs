/*
 * Builds in code the scene the game's scripts expect, so tests can run those scripts without a
 * loaded scene. Build resets the store to one product, then makes the game root with its
 * controllers and image banks, then the screens, then the shop with its live op card, before it
 * turns the roots on. The level passed to Build decides whether the shop and popup get the home
 * components or the event ones, CSShop and CSLiveOp. Afterwards OfferLiveOp writes an offer into
 * the current scene's player data and has the card lay itself out, while tests reach the built
 * parts through the public fields.
 */
using System.Collections.Generic;
using System.Linq;
using AppStore;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of loading the game's scene: the objects the scripts find, their components and
/// the fields the scene sets, with blank placeholder art. Every root is built inactive and then
/// turned on, so Awake runs with the fields already set, as when Unity loads a scene.
/// </summary>
public class GameScene
{
    /// <summary>
    /// Order matters: index i fills the i-th pair of event image fields in BuildGame, and
    /// ParticleCoins takes only the first six, so LEVEL_MIX gets no coin material; a new theme
    /// needs matching assignments there.
    /// </summary>
    public static readonly string[] Themes = { "LEVEL_PIRATES", "LEVEL_HALLOWEEN", "LEVEL_MEDIEVAL", "LEVEL_RAINBOW", "LEVEL_CHRISTMAS", "LEVEL_ANNIVERSARY", "LEVEL_MIX" };
    /// <summary>
    /// The one product Build registers, at 4.99 EUR; the tests' offers use it as their iap_id, and
    /// the card then shows the price as €4.99.
    /// </summary>
    public const string StoreProductID = "liveop_starter";

    public MainController Main;
    public CanvasScreenSceneSplash Splash;
    public ButtonBillController[] Bills;
    public LiveOpElementGUI LiveOpCard;
    public CanvasScreenShop_script Shop;
    public CanvasScreenLiveOp Popup;
    public Transform PanelEmpty, Investments, InvestmentsIPAD, Diamonds, DiamondsIPAD, PopupParent;
    public GameObject Loader, Message;

    /// <summary>
    /// Every object made by Root, in creation order; Build turns them on in that order, while
    /// objects made by Child are never listed here.
    /// </summary>
    readonly List<GameObject> _roots = new List<GameObject>();

    public static GameScene Build(Renmera_script.LEVELS level)
    {
        // Cleared first because the product list is reached through the type, so it is shared and
        // would keep entries from an earlier Build.
        Store.products.Clear();
        Store.products.Add(new Product { id = StoreProductID, price = 4.99m, isoCurrencyCode = "EUR" });

        GameScene scene = new GameScene();
        // BuildGame must run first, since it creates Main, which the next line writes to.
        scene.BuildGame();
        scene.Main.currentScene = level;
        scene.BuildScreens();
        scene.BuildShop(level);
        // Activation goes root by root in _roots order, so the game root's components wake before
        // the screens and the shop.
        foreach (GameObject root in scene._roots)
            root.SetActive(true);
        // Added after activation, so whatever Awake does to PData comes first; in an event scene
        // OfferLiveOp reads EventLevels[Main.levelID], and this is the only entry there.
        scene.Main.PData.EventLevels.Add(new EventLevel { ThemeID = "LEVEL_HALLOWEEN" });
        return scene;
    }

    /// <summary>
    /// Puts a live op on offer in the scene's shop, home's or the current event level's, and lays
    /// out its card.
    /// </summary>
    public void OfferLiveOp(LiveOp liveOp, string type, float secondsLeft)
    {
        LiveOpsController.instance.currentLiveOp = liveOp;
        // Home offers live on the player data itself, event offers on the current event level's
        // entry; both are LiveOpData, so the three fields below mean the same for either.
        LiveOpData data = Main.currentScene == Renmera_script.LEVELS.HOME ? Main.PData : Main.PData.EventLevels[Main.levelID];
        data.LiveOpCurrentType = type;
        data.LiveOpCurrentTime = secondsLeft;
        data.LiveOpCurrentShow = true;
        // The containers are handed over first; after the two calls the tests find the card moved
        // into one of them, such as Diamonds for an iap offer, or InvestmentsIPAD for an
        // investment on a 768 by 1024 screen.
        LiveOpCard.SettingTansforms(PanelEmpty, Investments, InvestmentsIPAD, Diamonds, DiamondsIPAD, Main);
        LiveOpCard.PrepareLiveOp();
        LiveOpCard.CheckLiveOp();
    }

    void BuildGame()
    {
        GameObject game = Root("Game");
        Main = game.AddComponent<MainController>();
        Renmera_script renmera = game.AddComponent<Renmera_script>();
        game.AddComponent<AppsFlyerManager>();
        game.AddComponent<AnalyticController>();
        game.AddComponent<AdControllerIronSource>();
        game.AddComponent<MPlatform_Achievements>();
        game.AddComponent<InAppPurchasesUnity>();

        LiveOpsController liveOps = game.AddComponent<LiveOpsController>();
        // Zero-based names, Scarf0 and Scarf1; the tests expect Scarf1 and Robot1 for an offer
        // with art_id 1.
        liveOps.ScarfImages = Sprites("Scarf", 2);
        liveOps.RobotImages = Sprites("Robot", 2);
        // Two colors in each list; an offer with art_id 1 takes index 1, from ListColors in the
        // shop list and from PopupColors in the popup.
        liveOps.ListColors = new Color32[] { new Color32(255, 200, 0, 255), new Color32(90, 200, 255, 255) };
        liveOps.PopupColors = new Color32[] { new Color32(255, 150, 0, 255), new Color32(40, 120, 255, 255) };

        ImageBank icons = game.AddComponent<ImageBank>();
        icons.RewardDiamondsIcon = Blank("IconDiamonds");
        icons.RewardChipsIcon = Blank("IconChips");
        icons.RewardMultiplierIcon = Blank("IconMultiplier");
        icons.RewardMultiplierIconEvents = Blank("IconMultiplierEvents");
        icons.RewardTimeIcon = Blank("IconTime");
        icons.RewardNorestartIcon = Blank("IconNoRestart");

        ImageBankEvent eventImages = game.AddComponent<ImageBankEvent>();
        // Thirty-five sprites per theme, each named theme/ImageID for its index; the outer array
        // follows Themes order, as the assignments below rely on.
        Sprite[][] images = Themes.Select(theme => Enumerable.Range(0, 35).Select(i => Blank(theme + "/" + (ImageBankEvent.ImageID)i)).ToArray()).ToArray();
        Sprite[][] props = Themes.Select(theme => Sprites(theme + "/Prop", 4)).ToArray();
        eventImages.PirateEventImages = images[0];
        eventImages.HalloweenEventImages = images[1];
        eventImages.MedievalEventImages = images[2];
        eventImages.RainbowEventImages = images[3];
        eventImages.ChristmasEventImages = images[4];
        eventImages.AnniversaryEventImages = images[5];
        eventImages.MixEventImages = images[6];
        eventImages.PiratePropsImages = props[0];
        eventImages.HalloweenPropsImages = props[1];
        eventImages.MedievalPropsImages = props[2];
        eventImages.RainbowPropsImages = props[3];
        eventImages.ChristmasPropsImages = props[4];
        eventImages.AnniversaryPropsImages = props[5];
        eventImages.MixPropsImages = props[6];
        eventImages.ParticleCoins = Themes.Take(6).Select(theme => new Material { name = theme + "/Coins" }).ToArray();

        Root("Main Camera").AddComponent<Camera>();

        GameObject overlay = Root("CanvasOverlay");
        // Loader and Message are switched off themselves, so they stay hidden when CanvasOverlay
        // is turned on; the tests expect both off until a script shows them.
        Loader = Child("Loader", overlay);
        Loader.SetActive(false);
        Message = Child("Message", overlay);
        Message.SetActive(false);
        renmera.Loader = Loader;
        renmera.Message = Message;
        // TxtMessage must stay a child of Message with this name: the tests read the message
        // through that path.
        renmera.TxtMessage = Child("TxtMessage", Message).AddComponent<Text>();
    }

    void BuildScreens()
    {
        GameObject splash = Root("CanvasScreenSceneSplash");
        // The children below keep the names written here because the scripts find them by name.
        splash.AddComponent<Canvas>();
        Child("BackGround_HOME", splash);
        Corners(Child("BackGround_EVENT", splash));
        Child("TxtLoading", splash).AddComponent<Text>();
        Child("LoadingBar", splash).AddComponent<Image>();
        Splash = splash.AddComponent<CanvasScreenSceneSplash>();

        // Corners gives each background the four corner children it needs.
        Corners(Child("CommonBG", Root("CanvasBackground")));
        Corners(Child("Background", Root("CanvasScreenWelcomeMessage")));
        GameObject loading = Root("CanvasLoadingEvent");
        Corners(Child("BackGround_EVENT", loading));
        loading.AddComponent<BackgroundAdjustment>();

        GameObject bills = Child("Bills", Root("CanvasBills"));
        // Three bills, each a Button with a BillParticles child holding a ParticleSystem, the
        // controller added last.
        Bills = new ButtonBillController[3];
        for (int i = 0; i < Bills.Length; i++)
        {
            GameObject bill = Child("Bill" + i, bills);
            bill.AddComponent<Button>();
            Child("BillParticles", bill).AddComponent<ParticleSystem>();
            Bills[i] = bill.AddComponent<ButtonBillController>();
        }
    }

    void BuildShop(Renmera_script.LEVELS level)
    {
        GameObject shop = Root("CanvasScreenShop");
        GameObject scroll = Child("Scroll", shop);
        // Each container holds two placeholder items, so the card moved in shares it with other
        // children; the tests see the card placed first, at sibling index 0.
        Investments = Containers(scroll, "Investments", "Investment");
        InvestmentsIPAD = Containers(scroll, "InvestmentsIPAD", "Investment");
        Diamonds = Containers(scroll, "Diamonds", "DiamondPack");
        DiamondsIPAD = Containers(scroll, "DiamondsIPAD", "DiamondPack");
        // PanelEmpty is a sibling of the containers under Scroll; once an offer is laid out the
        // tests find it at sibling index 1.
        PanelEmpty = Child("PanelEmpty", scroll).transform;

        GameObject card = Child("LiveOpCard", scroll);
        LiveOpElementGUI gui = card.AddComponent<LiveOpElementGUI>();
        gui._myRectTR = (RectTransform)card.transform;
        // 370 by 370 is the list size; the tests find a height of 705 in the popup and 370 again
        // once the card is back in the list.
        gui._myRectTR.sizeDelta = new Vector2(370f, 370f);
        gui._txtTitle = Child("TxtTitle", card).AddComponent<Text>();
        gui._txtExpireTime = Child("TxtExpireTime", card).AddComponent<Text>();
        gui._txtDiscount = Child("TxtDiscount", card).AddComponent<Text>();
        gui._imgScarf = Child("ImgScarf", card).AddComponent<Image>();
        GameObject robotPanel = Child("RobotPanel", card);
        gui._trRobotPanel = robotPanel.transform;
        gui._imgRobot = Child("ImgRobot", robotPanel).AddComponent<Image>();

        GameObject bgPanel = Child("BGPanel", card);
        gui._trBGPanel = bgPanel.transform;
        gui.imgPrizesBackground = bgPanel.AddComponent<Image>();
        gui._goDiamonds = Child("BigDiamonds", bgPanel);
        gui._goChips = Child("BigChips", bgPanel);
        gui._goHoursFuture = Child("BigHoursFuture", bgPanel);
        gui._goMultiplier = Child("BigMultiplier", bgPanel);
        gui._goNoRestart = Child("BigNoRestart", bgPanel);
        // One anchor set per possible reward count, named OneReward1, TwoReward1, TwoReward2 and
        // so on up to FourReward4.
        gui.OneReward = Anchors(bgPanel, "OneReward", 1);
        gui.TwoReward = Anchors(bgPanel, "TwoReward", 2);
        gui.ThreeReward = Anchors(bgPanel, "ThreeReward", 3);
        gui.FourReward = Anchors(bgPanel, "FourReward", 4);

        GameObject prizes = Child("Prizes", card);
        // Four prize slots, one per anchor set; with a two-reward offer the tests see only the
        // first two turned on.
        gui.pegPrizes = new PrizeElementGUI[4];
        for (int i = 0; i < gui.pegPrizes.Length; i++)
        {
            GameObject prize = Child("Prize" + (i + 1), prizes);
            gui.pegPrizes[i] = prize.AddComponent<PrizeElementGUI>();
            gui.pegPrizes[i]._imgIcon = Child("Icon", prize).AddComponent<Image>();
            gui.pegPrizes[i]._txtValue = Child("TxtValue", prize).AddComponent<Text>();
        }

        // The list button and the popup button get the same three children; the tests read
        // BtnBuy/TxtPrice by path and see ImgDiamond on only for investment offers.
        gui._btnBuyGO = Child("BtnBuy", card);
        gui._btnBuy = gui._btnBuyGO.AddComponent<Button>();
        gui._goButtonBuyImgDiamond = Child("ImgDiamond", gui._btnBuyGO);
        gui._txtBuyButton = Child("TxtBuy", gui._btnBuyGO).AddComponent<Text>();
        gui._txtPrice = Child("TxtPrice", gui._btnBuyGO).AddComponent<Text>();
        gui._btnPopupGO = Child("BtnPopupBuy", card);
        gui._btnPopupBuy = gui._btnPopupGO.AddComponent<Button>();
        gui._goPopupButtonBuyImgDiamond = Child("ImgDiamond", gui._btnPopupGO);
        gui._txtPopupBuyButton = Child("TxtBuy", gui._btnPopupGO).AddComponent<Text>();
        gui._txtPopupPrice = Child("TxtPrice", gui._btnPopupGO).AddComponent<Text>();
        LiveOpCard = gui;

        // The conditional needs CSShop to be a CanvasScreenShop_script, and CSLiveOp a
        // CanvasScreenLiveOp; any level other than HOME gets the event pair.
        Shop = level == Renmera_script.LEVELS.HOME ? shop.AddComponent<CanvasScreenShop_script>() : shop.AddComponent<CSShop>();
        Shop.liveOpElement = gui;

        GameObject popup = Root("CanvasScreenLiveOp");
        PopupParent = Child("PopupParent", popup).transform;
        Popup = level == Renmera_script.LEVELS.HOME ? popup.AddComponent<CanvasScreenLiveOp>() : popup.AddComponent<CSLiveOp>();
    }

    /// <summary>
    /// Roots start inactive and are remembered for Build to turn on; every object that is not a
    /// child must come from here.
    /// </summary>
    GameObject Root(string name)
    {
        GameObject root = new GameObject(name);
        root.SetActive(false);
        _roots.Add(root);
        return root;
    }

    /// <summary>
    /// Children are not listed in _roots: they are left active themselves and come alive when their
    /// root is turned on.
    /// </summary>
    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static void Corners(GameObject background)
    {
        foreach (string corner in new[] { "BackgroundTopLeft", "BackgroundTopRight", "BackgroundBottomLeft", "BackgroundBottomRight" })
            Child(corner, background);
    }

    static Transform Containers(GameObject scroll, string name, string item)
    {
        GameObject container = Child(name, scroll);
        Child(item + "1", container);
        Child(item + "2", container);
        return container.transform;
    }

    static Transform[] Anchors(GameObject panel, string name, int count)
    {
        // Numbering starts at 1, so a count of 3 gives name1 to name3.
        return Enumerable.Range(1, count).Select(i => Child(name + i, panel).transform).ToArray();
    }

    static Sprite Blank(string name)
    {
        // Placeholder art carries only a name, which is what the tests compare.
        return new Sprite { name = name };
    }

    static Sprite[] Sprites(string prefix, int count)
    {
        // Numbered from 0: Sprites("Robot", 2) gives Robot0 and Robot1.
        return Enumerable.Range(0, count).Select(i => Blank(prefix + i)).ToArray();
    }
}
