/*
 * Checks the platform controllers against the service classes the tests run with: cloud storage
 * reads, rewarded ads, attribution setup, and achievements on Game Center and Google Play.
 * Switches such as IronSource.Agent.noVideoFill, GameCenterManager.signInSucceeds and
 * GooglePlayManager.answerLater choose how a service answers, EngineHost.Run moves time on, and
 * Log returns what a call writes to the log.
 */
using System.Collections.Generic;
using SA.Common.Pattern;
using UnityEngine;
using Xunit;

public class PlatformTests : SceneTest
{
    [Fact]
    public void CloudStorage_AnswersFromCacheThenFromICloud()
    {
        // Made with new: reading and writing keys needs no scene.
        IOSCloudStorageController cloud = new IOSCloudStorageController();
        List<object> received = new List<object>();
        cloud.onCloudStorageReceivedKey += value => received.Add(value);
        Singleton<iCloudManager>.Instance.setString("cloudName", "Ana");
        Singleton<iCloudManager>.Instance.setFloat("cloudScore", 7.5f);

        // Two writes to name: the later one, Carl, is what a read gets back.
        cloud.WriteKey("name", "Bob");
        cloud.WriteKey("name", "Carl");
        cloud.WriteKey("score", 2.5f);
        cloud.ReadKey("name");
        cloud.ReadKey("score");
        // Keys never written through the controller are read from iCloudManager, and a key found
        // nowhere answers false.
        cloud.ReadKey("cloudName");
        cloud.ReadKey("cloudScore");
        cloud.ReadKey("unknownKey");

        // One answer per ReadKey, in the order of the reads.
        Assert.Equal(new object[] { "Carl", 2.5f, "Ana", 7.5f, false }, received);
    }

    [Fact]
    public void RewardedAd_ShowsReadyVideoBetweenLoaderOnAndOff()
    {
        GameScene scene = Load();
        // A video is available, so the ad plays at once and the loader is off again afterwards.
        IronSource.Agent.noVideoFill = false;
        int shown = IronSource.Agent.videosShown;

        AdControllerIronSource.Instance.doAdReward();

        Assert.Equal(shown + 1, IronSource.Agent.videosShown);
        Assert.False(scene.Loader.activeSelf);
        Assert.Contains("CHECKING IRONSOURCE!", Log(AdControllerIronSource.Instance.VerifyIronsource));
    }

    [Fact]
    public void RewardedAd_WithoutVideo_PollsForAbout3_75SecondsThenHidesLoader()
    {
        GameScene scene = Load();
        IronSource.Agent.noVideoFill = true;
        int shown = IronSource.Agent.videosShown;

        AdControllerIronSource.Instance.doAdReward();
        // With no video the controller keeps polling: the loader is still on at 3.6 s, off by 3.9
        // s, and no video is shown.
        EngineHost.Run(3.6f);
        Assert.True(scene.Loader.activeSelf);
        EngineHost.Run(0.3f);

        Assert.False(scene.Loader.activeSelf);
        Assert.Equal(shown, IronSource.Agent.videosShown);
    }

    [Fact]
    public void Attribution_TestBuild_IsDebugAndSandbox_AndRunsOnce()
    {
        int started = 0;
        // Counts start events; it is removed in finally because the event is static and would
        // outlive the test.
        AppsFlyerManager.StartedAppsFlyer count = () => started++;
        AppsFlyerManager.OnStartedAppsFlyer += count;
        try
        {
            Load();
            Assert.True(AppsFlyer.isDebug);
            Assert.True(AppsFlyer.isSandbox);
            Assert.Equal(1, started);

            // A second AnalyticController, given a frame to start, must not start attribution
            // again.
            new GameObject("SecondAnalytics").AddComponent<AnalyticController>();
            EngineHost.Frame();
            Assert.Equal(1, started);
        }
        finally
        {
            AppsFlyerManager.OnStartedAppsFlyer -= count;
        }
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Attribution_Production_UsesAnalyticsUserId_SandboxOnlyWithFlag(bool sandbox)
    {
        Renmera_script.IS_PRODUCTION = true;
        Renmera_script.MG_APP_IS_SANDBOX = sandbox;
        // Set opposite to the expected results, so the asserts prove that Load changed them.
        AppsFlyer.isDebug = true;
        AppsFlyer.isSandbox = false;

        Load();

        Assert.False(AppsFlyer.isDebug);
        Assert.Equal(sandbox, AppsFlyer.isSandbox);
        // In production the customer id is the analytics user id, and init has made an AppsFlyer
        // id.
        Assert.Equal(DeltaDNA.DDNA.Instance.UserID, AppsFlyer.customerUserID);
        Assert.NotNull(AppsFlyer.getAppsFlyerId());
    }

    [Fact]
    public void Achievements_IOSInit_RegistersAll29Ids()
    {
        Load();
        // Cleared first, so the count is only what IOSAchievementsInit registers.
        GameCenterManager.Achievements.Clear();

        MPlatform_Achievements.Instance.IOSAchievementsInit();

        Assert.Equal(29, GameCenterManager.Achievements.Count);
        Assert.Contains(MPlatform_Achievements.ACH_SELL_EMPIRE, GameCenterManager.Achievements);
    }

    [Fact]
    public void Achievements_GooglePlaySignedIn_LoadShowUnlockReset()
    {
        GameScene scene = Load();
        GooglePlayManager.Instance.SignIn("player1");

        Assert.Contains("Total Achievements:", Log(MPlatform_Achievements.Instance.ANDROIDAchievementsInit));
        // Google Play answers at once here, so the unlock is saved in PData straight away.
        MPlatform_Achievements.Instance.UnlockAchievement(MPlatform_Achievements.ACH_ADD_A_FRIEND);
        Assert.True(scene.Main.PData.ArrMPlatformAchievements[MPlatform_Achievements.ACH_ADD_A_FRIEND]);

        // Two unlocks in flight before Google Play answers: both confirmed results are saved.
        GooglePlayManager.Instance.answerLater = true;
        MPlatform_Achievements.Instance.UnlockAchievement(MPlatform_Achievements.ACH_MINIGAME_BOX);
        MPlatform_Achievements.Instance.UnlockAchievement(MPlatform_Achievements.ACH_SELL_EMPIRE);
        // Both held results are released together, and each must be saved under its own id.
        GooglePlayManager.Instance.AnswerPending();
        Assert.True(scene.Main.PData.ArrMPlatformAchievements[MPlatform_Achievements.ACH_MINIGAME_BOX]);
        Assert.True(scene.Main.PData.ArrMPlatformAchievements[MPlatform_Achievements.ACH_SELL_EMPIRE]);
        Assert.Contains(MPlatform_Achievements.ACH_ADD_A_FRIEND, Log(MPlatform_Achievements.Instance.ShowAllAchievements));
        Assert.False(scene.Message.activeSelf);

        // Reset also empties the unlocked list kept by GooglePlayManager.
        MPlatform_Achievements.Instance.ResetAchievements();
        Assert.Empty(GooglePlayManager.Instance.Achievements);
    }

    [Fact]
    public void Achievements_GooglePlaySignedOut_ShowsMessage_AndUnlockSavesNothing()
    {
        GameScene scene = Load();
        // SignIn(null) signs out, so loads and unlocks now come back failed.
        GooglePlayManager.Instance.SignIn(null);

        MPlatform_Achievements.Instance.ShowAllAchievements();
        MPlatform_Achievements.Instance.UnlockAchievement(MPlatform_Achievements.ACH_ADD_A_FRIEND);

        Assert.True(scene.Message.activeSelf);
        Assert.Equal(Language.GetText("no_socialGP"), scene.Message.transform.Find("TxtMessage").GetComponent<UnityEngine.UI.Text>().text);
        // The failed unlock result saves nothing.
        Assert.Empty(scene.Main.PData.ArrMPlatformAchievements);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Achievements_IOSShowAll_SignsInToGameCenterFirst(bool signInSucceeds)
    {
        GameScene scene = Load();
        // On the iPhone platform ShowAllAchievements goes to Game Center, which signs in first.
        Application.platform = RuntimePlatform.IPhonePlayer;
        GameCenterManager.signInSucceeds = signInSucceeds;

        string log = Log(MPlatform_Achievements.Instance.ShowAllAchievements);

        // A successful sign-in lists the achievements; a failed one shows the no_socialGC message
        // instead.
        Assert.Equal(signInSucceeds, log.Contains("[Game Center stand-in] achievements"));
        Assert.Equal(!signInSucceeds, scene.Message.activeSelf);
        if (!signInSucceeds)
            Assert.Equal(Language.GetText("no_socialGC"), scene.Message.transform.Find("TxtMessage").GetComponent<UnityEngine.UI.Text>().text);
    }
}
