/*
 * Exercises scene screens through the SceneTest base: corner scaling by screen shape, the bill
 * button's tap, the loading splash's tips, backgrounds and bar, and the event image bank's theme
 * lookups, each checked on a freshly built scene by hierarchy path.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : SceneTest
{
    static readonly string[] Backgrounds = { "/CanvasBackground/CommonBG/", "/CanvasScreenWelcomeMessage/Background/", "/CanvasLoadingEvent/BackGround_EVENT/", "/CanvasScreenSceneSplash/BackGround_EVENT/" };

    /// <summary>
    /// Height over width of 2.0 and about 2.17 expect adjusted corners, while 1.78 expects them
    /// left at scale one.
    /// </summary>
    [Theory]
    [InlineData(1080, 2160, true)]
    [InlineData(1080, 2340, true)]
    [InlineData(1080, 1920, false)]
    public void BackgroundCorners_AreFlippedAndStretchedOnlyOnLongScreens(int width, int height, bool adjusted)
    {
        Screen.width = width;
        Screen.height = height;

        Load();

        Transform root = EngineHost.SceneRoots.First();
        foreach (string background in Backgrounds)
        {
            // Each corner mirrors by sign, with negative x for left and negative y for bottom, and
            // stretches vertically by 1.2.
            Assert.Equal(adjusted ? new Vector3(-1f, 1.2f, 1f) : Vector3.one, root.Find(background + "BackgroundTopLeft").localScale);
            Assert.Equal(adjusted ? new Vector3(1f, 1.2f, 1f) : Vector3.one, root.Find(background + "BackgroundTopRight").localScale);
            Assert.Equal(adjusted ? new Vector3(-1f, -1.2f, 1f) : Vector3.one, root.Find(background + "BackgroundBottomLeft").localScale);
            Assert.Equal(adjusted ? new Vector3(1f, -1.2f, 1f) : Vector3.one, root.Find(background + "BackgroundBottomRight").localScale);
        }
    }

    [Fact]
    public void BillButton_TapPlaysParticlesMovesBillFirstAndSendsItsIndex()
    {
        ButtonBillController bill = Load().Bills[0];
        int sent = -1;
        bill.onSendingBill += index => sent = index;

        // Init(2) places the bill at sibling index 2, so the later move to index 0 is observable.
        bill.Init(2);
        Assert.Equal(2, bill.transform.GetSiblingIndex());
        bill.GetComponent<Button>().onClick.Invoke();

        Assert.True(bill.transform.Find("BillParticles").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(0, bill.transform.GetSiblingIndex());
        Assert.Equal(2, sent);
    }

    [Fact]
    public void LoadingScreen_ShowsATipAndTheLevelsBackground()
    {
        // Built without Load, so no frame has run and the splash's own Start is still pending.
        CanvasScreenSceneSplash splash = GameScene.Build(Renmera_script.LEVELS.HOME).Splash;
        Transform screen = splash.transform;
        // Valid tips are keys RAND_SPLASH_01 to RAND_SPLASH_32, each localized text followed by an
        // ellipsis.
        string[] tips = Enumerable.Range(1, 32).Select(i => Language.GetText("RAND_SPLASH_" + i.ToString("00")) + "...").ToArray();

        Assert.False(splash.IsActive());

        // Shown before its own Start runs, as from another script's Start: it stays shown.
        splash.LoadSceneBackground(Renmera_script.LEVELS.EVENT);
        EngineHost.Frame();
        Assert.True(splash.IsActive());
        Assert.Contains(screen.Find("TxtLoading").GetComponent<Text>().text, tips);
        Assert.True(screen.Find("BackGround_EVENT").gameObject.activeSelf);
        Assert.False(screen.Find("BackGround_HOME").gameObject.activeSelf);
        Assert.Equal(0.3f, screen.Find("LoadingBar").GetComponent<Image>().fillAmount);

        // A second LoadSceneBackground swaps the backgrounds but leaves the bar's fill untouched.
        screen.Find("LoadingBar").GetComponent<Image>().fillAmount = 0.8f;
        splash.LoadSceneBackground(Renmera_script.LEVELS.HOME);
        Assert.True(screen.Find("BackGround_HOME").gameObject.activeSelf);
        Assert.False(screen.Find("BackGround_EVENT").gameObject.activeSelf);
        Assert.Equal(0.8f, screen.Find("LoadingBar").GetComponent<Image>().fillAmount);

        splash.Hide();
        Assert.False(splash.IsActive());
        Assert.False(screen.Find("BackGround_HOME").gameObject.activeSelf);
    }

    [Fact]
    public void EventArt_FollowsTheCurrentLevelsTheme()
    {
        GameScene scene = Load();
        ImageBankEvent bank = ImageBankEvent.Instance;
        scene.Main.PData.EventLevels[0].ThemeID = "LEVEL_HALLOWEEN";

        // GetCurrentLevel is called after changing the theme so the lookups below use it.
        bank.GetCurrentLevel();

        Assert.Equal("LEVEL_HALLOWEEN/Banner", bank.GetImage(ImageBankEvent.ImageID.Banner).name);
        // Indexes 0 to 9 map to names numbered 1 to 10; index 10 is past the end and yields null.
        for (int i = 0; i < 10; i++)
        {
            Assert.Equal("LEVEL_HALLOWEEN/Business_Item_" + (i + 1), bank.GetItemSprite(i).name);
            Assert.Equal("LEVEL_HALLOWEEN/Business_Item_Icon_" + (i + 1), bank.GetBusinessIcon(i).name);
        }
        Assert.Null(bank.GetItemSprite(10));
        Assert.Null(bank.GetBusinessIcon(10));
        Assert.Same(bank.HalloweenPropsImages, bank.GetRoomPropsSprite());
        Assert.Equal(new Color32(124, 81, 139, 255), bank.GetEventBgColor("LEVEL_HALLOWEEN"));
        // Colour lookups take the theme as an argument, so pirate colours are read while Halloween
        // is current.
        Assert.Equal(new Color32(105, 187, 255, 255), bank.GetScrollFrontColor("LEVEL_PIRATES"));
        Assert.Equal(new Color32(210, 130, 2, 255), bank.GetScrollBackColor("LEVEL_PIRATES"));
        Assert.Same(bank.ParticleCoins[1], bank.GetCoinParticlesMaterial("LEVEL_HALLOWEEN"));

        // Passing a theme to GetImage also switches later lookups to it, as the item sprite check
        // after it shows.
        Assert.Equal("LEVEL_MIX/Banner", bank.GetImage(ImageBankEvent.ImageID.Banner, "LEVEL_MIX").name);
        Assert.Equal("LEVEL_MIX/Business_Item_1", bank.GetItemSprite(0).name);

        // An unknown theme gives null for images, items and props rather than falling back to
        // another theme.
        scene.Main.PData.EventLevels[0].ThemeID = "LEVEL_UNKNOWN";
        bank.GetCurrentLevel();
        Assert.Null(bank.GetImage(ImageBankEvent.ImageID.Banner));
        Assert.Null(bank.GetItemSprite(0));
        Assert.Null(bank.GetRoomPropsSprite());
    }
}
