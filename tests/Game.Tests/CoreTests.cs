/*
 * Checks core client services that the other tests lean on: the state after startup, the global
 * message queue, server time, colour tags, the NMLoger value log, language selection, base config
 * loading, and a few helper components that move or change over frames. Frame-driven checks
 * advance the game loop with Engine.RunFrames and then read the component's transform or label.
 * The tests change shared statics, PlayerPrefs and the BaseConfig file, and the ones that touch
 * lasting state put it back at the end, so they run in the Client collection and not in parallel
 * with its other tests.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("Client")]
public class CoreTests
{
    [Fact]
    public void StartReachesDataInitializeWithManagersConnectionAndLoop()
    {
        // Nothing is started here: the checks read the state left by the client fixture's startup,
        // which reaches the data-initialize app state, a connected game net and a running object
        // loop.
        Assert.True(App.AgreePermission);
        Assert.Equal(EAppState._02_DataInitialize, AppState.CurState);
        Assert.True(UIStart.bStart);
        Assert.NotNull(UnitySingleton<PlayerManager>.Instance.MainPlayer);
        Assert.NotNull(App.NGGPad);
        Assert.True(UnitySingleton<NetManager>.Instance.GetGameNet().IsConnected);
        Assert.True(MySingleton<ObjectManager>.Instance.LoopCount > 0);
        Assert.Equal("_UIRoot", UnitySingleton<UIManager>.Instance.name);
    }

    [Fact]
    public void MessageQueueKeepsOneOfEachNonTextKindAndShowsThemInTurn()
    {
        // Cleared first so that messages left by other tests do not come before these.
        Global.ClearAllMessageTip();
        Global.AddMessage(new MyMessageInfo { text = "first" });
        Global.AddMessage(new MyMessageInfo { dpType = MyMessageDpType.MMDT_LEVELUP, text = "level" });
        // A second level-up message is dropped while one is queued, so only three messages come
        // out: first, level, second.
        Global.AddMessage(new MyMessageInfo { dpType = MyMessageDpType.MMDT_LEVELUP, text = "level again" });
        Global.AddMessage(new MyMessageInfo { text = "second" });
        UIMessageTip tip = (UIMessageTip)UnitySingleton<UIManager>.Instance.GetWindow(UI_ID_NAME.UIMessageTip);
        UILabel label = tip.transform.FindChild("Label").GetComponent<UILabel>();
        Assert.Equal("first", label.text);
        // Each OK shows the next queued message in the same window; after the last one the queue
        // is empty and the window is closed.
        tip.OnClickOK();
        Assert.Equal("level", label.text);
        tip.OnClickOK();
        Assert.Equal("second", label.text);
        tip.OnClickOK();
        Assert.Null(Global.GetOneMessage());
        Assert.False(UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIMessageTip));
    }

    [Fact]
    public void ServerTimeMovesOnFromTheValueSet()
    {
        // Setting ServerTime fixes a base that then moves on with real time, and the 1000 ms
        // window allows for that.
        Global.ServerTime = 100000000;
        Assert.InRange(Global.ServerTime, 100000000UL, 100001000UL);
        Assert.Equal(Global.ServerTime / 1000, Global.ServerTimeForSecond, 1UL);
        // WorldTime is 28800000 ms, eight hours, behind server time, so the lower bound is
        // 100000000 - 28800000 = 71200000.
        Assert.InRange(Global.WorldTime, 100000000UL - 28800000UL, 100001000UL - 28800000UL);
        Assert.Equal(1f, Global.ScreenScale);
    }

    [Fact]
    public void MyColorWrapsRegisteredColoursOnly()
    {
        // Green is registered, so the text is wrapped in its hex tag; for an unregistered value,
        // SetColor leaves the text plain while GetColor falls back to white.
        Assert.Equal("[3BD13B]+5[-]", MyColor.SetColor("+5", EMyColor.Green));
        Assert.Equal("plain", MyColor.SetColor("plain", (EMyColor)99));
        Assert.Equal("[FFFFFF]x[-]", MyColor.GetColor("x", (EMyColor)99));
        // Init registers a hex string for id 99, and GetColor uses it from then on.
        MyColor.Init(99, "123456");
        Assert.Equal("[123456]x[-]", MyColor.GetColor("x", (EMyColor)99));
    }

    [Fact]
    public void NMLogerCollectsThePlayersValuesOncePerAction()
    {
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        player.byLevel = 42;
        player.pGem = 7;
        // Init empties the log; each action then stores one value under its own key, and adding a
        // key that is already there throws.
        NMLoger.Instance.Init();
        NMLoger.Instance.MyLevel();
        NMLoger.Instance.MyGem();
        NMLoger.Instance.UseGem(3);
        Assert.Throws<ArgumentException>(() => NMLoger.Instance.Add("Level", 1));
        var logs = NMLoger.Instance.Logs;
        Assert.Equal("42", logs["Level"]);
        Assert.Equal("7", logs["MyGem"]);
        Assert.Equal("3", logs["UseGem"]);
        NMLoger.Instance.Init();
        Assert.Empty(NMLoger.Instance.Logs);
    }

    [Fact]
    public void LanguageComesFromTheFileUnlessOneWasSaved()
    {
        AppLocalization.SetLanguageBaseNull();
        // With the saved key removed and the base reset, InitBase takes the language and the owned
        // list from the file: 3 as the language, 7 owned and 9 not.
        PlayerPrefs.DeleteKey("KeyLl1I");
        AppLocalization.InitBase();
        Assert.Equal("3", AppLocalization.Localization);
        Assert.True(AppLocalization.BeOwned("7"));
        Assert.False(AppLocalization.BeOwned("9"));
        // A saved language and a SetUse entry win over the file on the next InitBase.
        AppLocalization.SetLanguage("8");
        AppLocalization.SetUse("9");
        AppLocalization.InitBase();
        Assert.Equal("8", AppLocalization.Localization);
        Assert.True(AppLocalization.BeOwned("9"));
        string local;
        bool needUpdate;
        // The asset name's @9_ prefix gives language 9, and needUpdate comes back true for it.
        AppLocalization.GetLocalization("@9_b.medal.unity3d", out local, out needUpdate);
        Assert.Equal("9", local);
        Assert.True(needUpdate);
        // An empty saved language leaves LocalizationPre empty; the last two calls reset the base
        // so that later tests start from the file again.
        AppLocalization.SetLanguage(string.Empty);
        AppLocalization.InitBase();
        Assert.Equal(string.Empty, AppLocalization.LocalizationPre);
        AppLocalization.SetLanguageBaseNull();
        AppLocalization.InitBase();
    }

    [Fact]
    public void BaseDataAppliesTheMatchingEntryOrKeepsTheDefaults()
    {
        string path = Application.streamingAssetsPath + "/BaseConfig.unity3d";
        // The config file is read before the test and written back in finally, because the test
        // edits it on disk.
        string original = File.ReadAllText(path);
        try
        {
            // The unchanged file selects the entry for ConfigID 1, which gives these development
            // URLs and channel 1000.
            BaseData.InitBaseData_();
            Assert.Equal(APPType.Development, BaseData.appType);
            Assert.Equal("http://127.0.0.1:7100/config/AppConfig_Notice.xml", BaseData.NoticeConfigURL);
            Assert.Equal("http://127.0.0.1:7101/config/AppConfig.xml", BaseData.URLAppBackConfig);
            Assert.Equal("1000", SDKManager.channelID);

            // Renumbering that entry to 5 leaves no matching entry, so the earlier URLAppConfig
            // stays and the config id is logged; Mark limits the log search to lines written after
            // it.
            File.WriteAllText(path, original.Replace("ConfigID=\"1\" GameBaseVersion", "ConfigID=\"5\" GameBaseVersion"));
            BaseData.URLAppConfig = "kept";
            int mark = ClientFixture.Mark;
            BaseData.InitBaseData_();
            Assert.Equal("kept", BaseData.URLAppConfig);
            Assert.True(ClientFixture.Logged(mark, "configID:5"));
        }
        finally
        {
            File.WriteAllText(path, original);
            // Reloading after the restore puts the base data back for the tests that follow.
            BaseData.InitBaseData_();
            LOG.Log = true;
        }
    }

    [Fact]
    public void HelperCurveMovesAlongTheCurveAndEndsOnce()
    {
        GameObject go = new GameObject("curve");
        UIController controller = go.AddComponent<UIController>();
        HelperCurve curve = go.AddComponent<HelperCurve>();
        curve.uiController = controller;
        // Axis Z with a Right offset bends the path sideways: after 16 frames the object is
        // between x 3 and 7 with y below -2, and after 30 more frames it sits exactly on the end
        // point.
        curve.axis = HelperCurve.AXIS.Z;
        curve.offsetDir = HelperCurve.OffsetDir.Right;
        curve.EndPoint = new Vector3(10, 0, 0);
        curve.RemoveOnEnd = true;
        Engine.RunFrames(16);
        Vector3 mid = go.transform.localPosition;
        Assert.True(mid.y < -2f && mid.x > 3f && mid.x < 7f);
        Engine.RunFrames(30);
        Assert.Equal(new Vector3(10, 0, 0), go.transform.localPosition);
        // EndCount 1 means the end was reported only once, and RemoveOnEnd took this component off
        // the object.
        Assert.Equal(1, controller.EndCount);
        Assert.Equal("curve", controller.LastEnded);
        Assert.True(go.GetComponent<HelperCurve>() != curve);
        UnityEngine.Object.Destroy(go);
    }

    [Fact]
    public void BezierWithAFixedDirectionEndsExactlyOnTheEndPoint()
    {
        // Direction Up lifts the path, so by frame 15 y is above 2; the 100-frame cap stops the
        // loop if bEnd never turns true.
        Bezier bezier = new Bezier(Vector3.zero, new Vector3(0, 0, 10), 1f, new Vector2(0.5f, 0.5f), HelperCurve.OffsetDirection.Up);
        Vector3 pos = Vector3.zero;
        int frames = 0;
        while (!bezier.bEnd && frames++ < 100)
        {
            pos = bezier.UpdatePos();
            if (frames == 15)
                Assert.True(pos.y > 2f);
        }
        // Vector3 equality is exact in this project's math types, so the last position must land
        // on the end point with no rounding.
        Assert.Equal(new Vector3(0, 0, 10), pos);
        Bezier3D b3 = new Bezier3D(Vector3.zero, new Vector3(10, 0, 0));
        // One update of Bezier3D toward (10, 0, 0) must land strictly between start and end in x.
        Vector3 p3 = b3.UpdatePos(new Vector3(10, 0, 0));
        Assert.True(p3.x > 0f && p3.x < 10f);
    }

    [Fact]
    public void HelperTipsCyclesDotsAndStopsWhenDisabled()
    {
        GameObject go = new GameObject("tips");
        HelperTips tips = go.AddComponent<HelperTips>();
        UILabel label = go.GetComponent<UILabel>();
        // With these frame counts, the label gains one dot after 10 frames, shows three after 30
        // and is back to no dots after 40.
        tips.SetTips("Loading");
        Engine.RunFrames(10);
        Assert.Equal("Loading.", label.text);
        Engine.RunFrames(20);
        Assert.Equal("Loading...", label.text);
        Engine.RunFrames(10);
        Assert.Equal("Loading", label.text);
        // Turning the object off and on stops the cycle, so 20 more frames leave the label with no
        // dots.
        go.SetActive(false);
        go.SetActive(true);
        Engine.RunFrames(20);
        Assert.Equal("Loading", label.text);
        UnityEngine.Object.Destroy(go);
    }

    [Fact]
    public void UIMyPanelRestoresPositionAndClipOffset()
    {
        GameObject go = new GameObject("panel");
        UIPanel panel = go.AddComponent<UIPanel>();
        go.transform.localPosition = new Vector3(1, 2, 0);
        panel.clipOffset = new Vector2(3, 4);
        // Create records the panel's position and clip offset; ResetPosition puts both back after
        // they have been moved.
        UIMyPanel saved = UIMyPanel.Create(panel);
        go.transform.localPosition = new Vector3(50, 60, 0);
        panel.clipOffset = new Vector2(-50, -60);
        saved.ResetPosition();
        Assert.Equal(new Vector3(1, 2, 0), go.transform.localPosition);
        Assert.Equal(new Vector2(3, 4), panel.clipOffset);
        // Called on a null panel only to show that ResetPosition does not throw.
        UIMyPanel.Create(null).ResetPosition();
        UnityEngine.Object.Destroy(go);
    }
}
