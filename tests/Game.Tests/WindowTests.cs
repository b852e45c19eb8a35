/*
 * Tests several standalone windows: the boss damage display, the realm picker, the reclaim slider,
 * the bind windows, the trade post picker, the loading screen and the password reset form. Server
 * messages are pushed through the fixture's fake server. Outgoing requests are read back with
 * WaitSent, which returns null when nothing arrives in time. Messages are checked as lines logged
 * after a mark. Any shared setting or config switch a test changes is restored in finally. The
 * password tests point the account URL at a local stub on a free port, and the stub records each
 * request line and answers with the status it holds.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("Client")]
public class WindowTests
{
    static UIManager UI { get { return UnitySingleton<UIManager>.Instance; } }
    static Player Me { get { return UnitySingleton<PlayerManager>.Instance.MainPlayer; } }
    static string Text(Component c, string path) { return c.transform.FindChild(path).GetComponent<UILabel>().text; }
    static bool Active(Component c, string path) { return c.transform.FindChild(path).gameObject.activeSelf; }


    /// <summary>
    /// Builds one damage row: a role id and the damage it dealt.
    /// </summary>
    static LeaderWarHurtData Row(uint id, ulong dmg) { return new LeaderWarHurtData { roleid = id, damageoutput_value = dmg }; }

    [Fact]
    public void BossHudFillsRowsFromServerAndSlides()
    {
        // Role 501 gets a display name and the main player is 502, so the second row is the
        // player's own and is coloured yellow.
        UnitySingleton<DataManager>.Instance.worldBossNames[501] = "Aria";
        UnitySingleton<PlayerManager>.Instance.MainPlayerID = 502;
        UIBossHurt hud = UI.Open(UI_ID_NAME.UIBossHurt) as UIBossHurt;
        ClientFixture.Server.Send(new MSGS2C_LEADERWAR_HURTINFO { data = new[] { Row(501, 1000), Row(502, 250) }, self_damageoutput_value = 250 });
        ClientFixture.Until(() => Text(hud, "Item_BossHurt1/Label_Hurt") == "1000");
        Assert.Equal("Aria", Text(hud, "Item_BossHurt1/Label_Name"));
        // Bars scale to the top damage: 250 against 1000 gives 0.25. This applies to the player's
        // own bar too.
        Assert.Equal(0.25f, hud.transform.FindChild("Item_BossHurt2/SprHurt").GetComponent<UISprite>().fillAmount);
        Assert.Equal(Color.yellow, hud.transform.FindChild("Item_BossHurt2/Label_Name").GetComponent<UILabel>().color);
        // Rows past the data stay blank, and row 5's label is hidden.
        Assert.Equal("", Text(hud, "Item_BossHurt3/Label_Name"));
        Assert.False(Active(hud, "Item_BossHurt5/Label"));
        Assert.Equal("250", Text(hud, "Item_My/Label_Hurt"));
        Assert.Equal(0.25f, hud.transform.FindChild("Item_My/SprHurt").GetComponent<UISprite>().fillAmount);

        // A message with no data clears all rows and resets the player's own line to 0 and an
        // empty bar.
        ClientFixture.Server.Send(new MSGS2C_LEADERWAR_HURTINFO());
        ClientFixture.Until(() => Text(hud, "Item_BossHurt1/Label_Hurt") == "");
        Assert.Equal("0", Text(hud, "Item_My/Label_Hurt"));
        Assert.Equal(0f, hud.transform.FindChild("Item_My/SprHurt").GetComponent<UISprite>().fillAmount);

        // MoveUI flips the display between x = -350 and x = 0; each move finishes within 60
        // frames.
        hud.MoveUI();
        Engine.RunFrames(60);
        Assert.Equal(-350f, hud.transform.localPosition.x);
        hud.MoveUI();
        Engine.RunFrames(60);
        Assert.Equal(0f, hud.transform.localPosition.x);
        UI.CloseWindowByID(UI_ID_NAME.UIBossHurt);
    }

    [Fact]
    public void BossHudWithZeroTopDamageShowsEmptyBars()
    {
        UIBossHurt hud = UI.Open(UI_ID_NAME.UIBossHurt) as UIBossHurt;
        // Setting the static hurtInfo directly is enough for the display to pick it up over the
        // next frames. A top damage of 0 still gives bars filled to 0.
        UIBossHurt.hurtInfo = new MSGS2C_LEADERWAR_HURTINFO { data = new[] { Row(501, 0) }, self_damageoutput_value = 0 };
        Engine.RunFrames(2);
        Assert.Equal("0", Text(hud, "Item_BossHurt1/Label_Hurt"));
        Assert.Equal(0f, hud.transform.FindChild("Item_BossHurt1/SprHurt").GetComponent<UISprite>().fillAmount);
        Assert.Equal(0f, hud.transform.FindChild("Item_My/SprHurt").GetComponent<UISprite>().fillAmount);
        UI.CloseWindowByID(UI_ID_NAME.UIBossHurt);
    }

    [Fact]
    public void RealmPickerChecksLevelSendsScriptAndThrottles()
    {
        Me.byLevel = 30;
        UIActiveUnchar win = UI.Open(UI_ID_NAME.UIActiveUnchar) as UIActiveUnchar;
        Transform parent = win.transform.FindChild("Item_Unchared").parent;
        // Collects only the cloned markers by name, so the template child that clones are made
        // from is not counted.
        System.Func<List<Item_ActiveUnChar>> Markers = () =>
        {
            List<Item_ActiveUnChar> list = new List<Item_ActiveUnChar>();
            for (int i = 0; i < parent.childCount; i++)
                if (parent.GetChild(i).name == "Item_Unchared(Clone)")
                    list.Add(parent.GetChild(i).GetComponent<Item_ActiveUnChar>());
            return list;
        };
        List<Item_ActiveUnChar> markers = Markers();
        Assert.Equal(2, markers.Count);
        // At level 30 the first marker's entry level is met, and it starts checked.
        Assert.Equal("Entry Lv. 30", Text(markers[0], "Lab_EnterLv"));
        Assert.True(Active(markers[0], "btn_Check"));
        Assert.Equal("Icon_10002", win.transform.FindChild("Item_Goods1/SprIcon").GetComponent<UISprite>().spriteName);

        ClientFixture.ClearSent();
        // A second send right after the first only logs a wait tip. Just one teleport request with
        // type 9301 goes out, and nothing follows within 100.
        win.SendCX();
        int mark = ClientFixture.Mark;
        win.SendCX();
        Assert.True(ClientFixture.Logged(mark, "[Tip] Please wait a moment"));
        Assert.Equal("MSGC2S_MISC_CHUANSONG {\"type\":9301}", ClientFixture.WaitSent("MSGC2S_MISC_CHUANSONG", 300));
        Assert.Null(ClientFixture.WaitSent("MSGC2S_MISC_CHUANSONG", 100));

        // Choosing the second marker moves the check to it and clears the second reward icon.
        // Sending then logs that the level is too low and sends nothing.
        markers[1].OnClick();
        Engine.RunFrames(150);
        Assert.False(Active(markers[0], "btn_Check"));
        Assert.False(win.transform.FindChild("Item_Goods2/SprIcon").GetComponent<UISprite>().enabled);
        mark = ClientFixture.Mark;
        win.SendCX();
        Assert.True(ClientFixture.Logged(mark, "[Tip] Your level is too low"));
        Assert.Null(ClientFixture.WaitSent("MSGC2S_MISC_CHUANSONG", 300));
        // Opened again, the picker shows its two markers once, the first one checked.
        UI.CloseWindowByID(UI_ID_NAME.UIActiveUnchar);
        UI.Open(UI_ID_NAME.UIActiveUnchar);
        Engine.RunFrames(1);
        markers = Markers();
        Assert.Equal(2, markers.Count);
        Assert.Single(markers, m => Active(m, "btn_Check"));
        UI.CloseWindowByID(UI_ID_NAME.UIActiveUnchar, true);
    }

    [Fact]
    public void ReclaimSliderKeepsRangeAndPaysWithGoldOrConfirmedGems()
    {
        // Setting 0 makes gem payments ask for confirmation; both slider tests begin from that
        // state.
        LocalSetting.SetOnlineSetting("bSendBackSlider", 0);
        // Arguments as the labels bear out: type 0 pays gold, 3 normal and 2 VIP uses are left,
        // the price is 10 gems or 100 gold each, a VIP use costs 25 gems, and 77 is the seqid sent
        // back. The count starts at 3, giving 300 gold.
        UISendBackSlider.ShowBackInfo("Arena", 0, 3, 2, 10, 100, 25, 77);
        UISendBackSlider win = UI.Open(UI_ID_NAME.UISendBackSlider) as UISendBackSlider;
        Assert.Equal("Arena (3 + VIP 2 left)", Text(win, "Lab_Name"));
        Assert.Equal("Cost: 300 gold (100 each)", Text(win, "Lab_Cost"));
        // The count stops at 3 + 2 = 5. The slider at 0 maps to 1, and SubOne never goes below 1.
        for (int i = 0; i < 4; i++) win.AddOne();
        Assert.Equal("5", Text(win, "Slider/Thumb/LabNum"));
        UISlider slider = win.transform.FindChild("Slider").GetComponent<UISlider>();
        slider.value = 0f;
        win.OnMySliderValueChange();
        Assert.Equal("1", Text(win, "Slider/Thumb/LabNum"));
        win.SubOne();
        Assert.Equal("1", Text(win, "Slider/Thumb/LabNum"));

        Me.pMoney = 50;
        ClientFixture.ClearSent();
        int mark = ClientFixture.Mark;
        Global.ClearAllNeedGoodsMessageTip();
        // The count is now 2, which costs 200 gold. With 50 gold the shortfall is logged; with 200
        // gold the request for count 2 and type 1 goes out.
        win.AddOne();
        win.SendBackMsg();
        Assert.True(ClientFixture.Logged(mark, "[NeedGoods] Not enough [FFFFFF]Gold[-]"));
        Me.pMoney = 200;
        win.SendBackMsg();
        Assert.Equal("MSGC2S_RETRIEVE_GETREWARD {\"seqid\":77,\"type\":1,\"count\":2}", ClientFixture.WaitSent("MSGC2S_RETRIEVE_GETREWARD", 300));

        Me.pGem = 100;
        // Reopened for gems, the count starts at 3 again and two AddOne calls bring it to 5. The
        // cost is 3 × 10 + 2 × 25 = 80 gems.
        UISendBackSlider.ShowBackInfo("Arena", 1, 3, 2, 10, 100, 25, 77);
        UI.Open(UI_ID_NAME.UISendBackSlider);
        win.AddOne(); win.AddOne();
        Assert.Equal("Cost: 80 gems (10 each, VIP 25 each)", Text(win, "Lab_Cost"));
        mark = ClientFixture.Mark;
        win.SendBackMsg();
        Assert.True(ClientFixture.Logged(mark, "[Message] Spend 80 gems to reclaim?"));
        UIMyMessageTip box = UI.GetWindow(UI_ID_NAME.UIMyMessageTip) as UIMyMessageTip;
        Assert.True(Active(box, "btnCancel"));
        // After the box's check is clicked and OK is pressed, the request is sent with type 2. The
        // next gem send goes out without a confirmation box.
        box.OnClickCheck();
        box.OnClickOK();
        Assert.Equal("MSGC2S_RETRIEVE_GETREWARD {\"seqid\":77,\"type\":2,\"count\":5}", ClientFixture.WaitSent("MSGC2S_RETRIEVE_GETREWARD", 300));
        mark = ClientFixture.Mark;
        win.SendBackMsg();
        Assert.NotNull(ClientFixture.WaitSent("MSGC2S_RETRIEVE_GETREWARD", 300));
        Assert.False(ClientFixture.Logged(mark, "[Message]"));

        // With no uses left at all, the window does not stay open.
        UISendBackSlider.ShowBackInfo("Arena", 0, 0, 0, 10, 100, 25, 77);
        UI.Open(UI_ID_NAME.UISendBackSlider);
        Assert.False(UI.HasThisUI(UI_ID_NAME.UISendBackSlider));
    }

    [Fact]
    public void GemReclaimCancelledSendsNothing()
    {
        LocalSetting.SetOnlineSetting("bSendBackSlider", 0);
        Me.pGem = 100;
        UISendBackSlider.ShowBackInfo("Arena", 1, 3, 0, 10, 100, 25, 78);
        UISendBackSlider win = UI.Open(UI_ID_NAME.UISendBackSlider) as UISendBackSlider;
        ClientFixture.ClearSent();
        win.SendBackMsg();
        (UI.GetWindow(UI_ID_NAME.UIMyMessageTip) as UIMyMessageTip).OnClickCancel();
        Assert.Null(ClientFixture.WaitSent("MSGC2S_RETRIEVE_GETREWARD", 300));
        Assert.Equal(0, LocalSetting.GetOnlineSetting("bSendBackSlider"));
    }

    [Fact]
    public void KoreanBindOpensFromTipAndLogsInWithKey()
    {
        UIKorBindTip tip = UI.Open(UI_ID_NAME.UIKorBindTip) as UIKorBindTip;
        // The tip's button opens the bind window. Each bind method logs a custom login, 5_ or 4_
        // plus the login key.
        tip.GoBindUI();
        UIKorBind bind = UI.GetWindow(UI_ID_NAME.UIKorBind) as UIKorBind;
        Assert.True(UI.HasThisUI(UI_ID_NAME.UIKorBind));
        Assert.Equal("Icon_Gem", bind.transform.FindChild("Item_BindReward/SprIcon").GetComponent<UISprite>().spriteName);
        Assert.True(Active(bind, "Btn_BindGoogle"));
        int mark = ClientFixture.Mark;
        bind.BindGoogle();
        Assert.True(ClientFixture.Logged(mark, "SDK: LoginCustom 5_" + Helper.GetLoginKeyKor()));
        bind.BindFaceBook();
        Assert.True(ClientFixture.Logged(mark, "SDK: LoginCustom 4_" + Helper.GetLoginKeyKor()));

        // A closed switch for the first bind method hides its button when the window is opened
        // again. The switch is removed in finally because the config is shared.
        DataManager.AppConfig.functions.Add(new AppFunctionSwitch { ID = (int)FunctionCheckType.KOR_GOOGLE, Open = false });
        try
        {
            UI.Open(UI_ID_NAME.UIKorBind);
            Assert.False(Active(bind, "Btn_BindGoogle"));
        }
        finally { DataManager.AppConfig.functions.RemoveAt(DataManager.AppConfig.functions.Count - 1); }
    }

    [Fact]
    public void AppointmentOffersLeaderPostOnlyToLeaderAndSendsPick()
    {
        // The window is built on a bare GameObject here, not through UIManager.
        UITradeMemeberAppointment win = new GameObject("Appoint").AddComponent<UITradeMemeberAppointment>();
        // With trade job 2 the post in ItemC3 is hidden. Trying to appoint with no post picked
        // logs a tip, and clicking the same post twice unchecks it.
        UnitySingleton<TradeManager>.Instance.mainTradeJob = 2;
        win.SetData(801, "Bram");
        Assert.Equal("Appoint Bram as:", Text(win, "LabInfo"));
        Assert.False(Active(win, "Grid/ItemC3"));
        int mark = ClientFixture.Mark;
        win.TryToAppoint();
        Assert.True(ClientFixture.Logged(mark, "[Tip] Pick a post first."));
        win._OnClick("ItemC2");
        win._OnClick("ItemC2");
        Assert.False(Active(win, "sprCheck"));
        // With trade job 3, SetData shows ItemC3. Picking it sends jobid 2 for role 801.
        UnitySingleton<TradeManager>.Instance.mainTradeJob = 3;
        win.SetData(801, "Bram");
        Assert.True(Active(win, "Grid/ItemC3"));
        win._OnClick("ItemC3");
        ClientFixture.ClearSent();
        win.TryToAppoint();
        Assert.Equal("MSGC2S_FAMILY_APPOINJOB {\"roleid\":801,\"jobid\":2}", ClientFixture.WaitSent("MSGC2S_FAMILY_APPOINJOB"));
    }

    [Fact]
    public void LoadingShowsTipBackgroundAndFillsBar()
    {
        UILoading loading = new GameObject("UILoading").AddComponent<UILoading>();
        string tip = Text(loading, "Loading/Lab_Tip");
        Assert.StartsWith("Tip: ", tip);
        Assert.True(Active(loading, "Loading/slider"));
        UISlider bar = loading.transform.FindChild("Loading/slider").GetComponent<UISlider>();
        // The bar is partway after 10 frames and full after 300. The background texture name
        // begins with loading_bg0.
        Engine.RunFrames(10);
        Assert.InRange(bar.value, 0.01f, 0.9f);
        Engine.RunFrames(300);
        Assert.Equal(1f, bar.value);
        string bg = loading.transform.FindChild("Loading/bg").GetComponent<UITexture>().mainTexture.name;
        Assert.StartsWith("loading_bg0", bg);
        // The background's bundle is unloaded once the texture is on.
        string error;
        // After the texture is set, its asset bundle is no longer among the loaded bundles.
        Assert.Null(AssetBundleManager.GetLoadedAssetBundle(Helper.GetAssetBundleName(AssetType.Texture, bg), out error));
        Object.Destroy(loading.gameObject);
    }

    [Fact]
    public void DarkLoadingHidesBarAndFadesBackgroundIn()
    {
        List<AppFunctionSwitch> fs = DataManager.AppConfig.functions;
        // Opens both special-loading switches. They are closed again in finally so later loading
        // tests see the normal screen.
        fs.ForEach(f => { if (f.ID == (int)FunctionCheckType.SPECIAL_LOADING || f.ID == (int)FunctionCheckType.SPECIA_LOADING_DARK) f.Open = true; });
        try
        {
            UILoading loading = new GameObject("UILoading").AddComponent<UILoading>();
            // In the dark mode the bar and tip are hidden and the background fades in, so its
            // alpha is partway after 20 frames.
            Assert.False(Active(loading, "Loading/slider"));
            Assert.False(Active(loading, "Loading/Lab_Tip"));
            Engine.RunFrames(20);
            Assert.InRange(loading.transform.FindChild("Loading/bg").GetComponent<TweenAlpha>().alpha, 0.05f, 0.99f);
            Object.Destroy(loading.gameObject);
        }
        finally { fs.ForEach(f => { if (f.ID == (int)FunctionCheckType.SPECIAL_LOADING || f.ID == (int)FunctionCheckType.SPECIA_LOADING_DARK) f.Open = false; }); }
    }

    [Fact]
    public void ArenaSceneLoadsArenaPanel()
    {
        // Arriving from the new arena scene type hides the normal loading part and makes the arena
        // loading panel show, which the fixture logs.
        SceneManager.preServerSceneType = ServerSceneType.REGIONAI_TYPE_NEWARENA;
        try
        {
            int mark = ClientFixture.Mark;
            UILoading loading = new GameObject("UILoading").AddComponent<UILoading>();
            Assert.False(Active(loading, "Loading"));
            ClientFixture.Until(() => ClientFixture.Logged(mark, "UIArenaLoading: Show"));
            Assert.True(ClientFixture.Logged(mark, "UIArenaLoading: Show"));
            Object.Destroy(loading.gameObject);
        }
        finally { SceneManager.preServerSceneType = ServerSceneType.REGIONAI_TYPE_NORMAL; }
    }

    static UITTFindPW FindPW(AccountServerStub stub, string acc, string phone, string code, string pw)
    {
        // Binding port 0 gets a free loopback port, and the listener is stopped so the stub can
        // use that port. With no stub, nothing listens there.
        System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        if (stub != null) stub.Start(port);
        TTSDK.AccountURL = "http://127.0.0.1:" + port + "/";
        UITTFindPW win = new GameObject("UITTFindPW").AddComponent<UITTFindPW>();
        win.Show();
        string[] values = { acc, phone, code, pw };
        string[] names = { "iAcc", "iPhoneNum", "iCode", "iPassword1" };
        // Fills account, phone, code and new password in the order the form checks them.
        for (int i = 0; i < 4; i++) win.transform.FindChild(names[i]).GetComponent<UIInput>().value = values[i];
        return win;
    }

    [Fact]
    public void PasswordResetChecksInputThenSendsSignedRequest()
    {
        AccountServerStub stub = new AccountServerStub("6000");
        UITTFindPW win = FindPW(stub, "", "", "", "");
        // Each step gives the input field, the value to put in after the check, and the message
        // expected before that value is in. For example, the 10-digit phone fails with the
        // 11-digit message, and the 5-character password fails with the 6 to 20 characters
        // message.
        string[][] steps = {
            new[] { "iAcc", "hero", "Please enter your account." }, new[] { "iPhoneNum", "1380013800", "Please enter the phone number bound" },
            new[] { "iPhoneNum", "13800138000", "must have 11 digits" }, new[] { "iCode", "4321", "Please enter the code." },
            new[] { "iPassword1", "12345", "Please enter a new password." }, new[] { "iPassword1", "secret1", "6 to 20 characters" } };
        foreach (string[] step in steps)
        {
            int stepMark = ClientFixture.Mark;
            win.SendFindKey();
            Assert.True(ClientFixture.Logged(stepMark, step[2]), step[2]);
            win.transform.FindChild(step[0]).GetComponent<UIInput>().value = step[1];
        }
        // None of the failed checks reached the account server.
        Assert.True(stub.Received.IsEmpty);
        UITTLoginCtrl.findPWSuccess = false;
        win.SendFindKey();
        Assert.True(ClientFixture.Until(() => UITTLoginCtrl.findPWSuccess));
        string line;
        Assert.True(stub.Received.TryDequeue(out line));
        Assert.True(stub.Received.IsEmpty);
        Assert.StartsWith("/api/user.php?act=6 ", line);
        // The request line holds the path, a space, then the form body as a query string.
        var form = System.Web.HttpUtility.ParseQueryString(line.Substring(line.IndexOf(' ') + 1));
        string pw = Helper.MD5("secret1");
        Assert.Equal(pw, form["pwd"]);
        // The sign is the MD5 of account, phone, code, password hash, ts, gid, uaid, uwid and the
        // key, joined in that order.
        Assert.Equal(Helper.MD5("hero13800138000" + "4321" + pw + form["ts"] + form["gid"] + form["uaid"] + form["uwid"] + TTSDK.MystrTTKey), form["sign"]);
        Assert.Equal(pw, LocalSetting.GetString("TTPassword"));

        // The stub now answers with status 6004. This gives the account-not-found message and
        // leaves the success flag false.
        stub.Status = "6004";
        UITTLoginCtrl.findPWSuccess = false;
        int mark = ClientFixture.Mark;
        win.SendFindKey();
        Assert.True(ClientFixture.Until(() => ClientFixture.Logged(mark, "[Message] The account does not exist.")));
        Assert.False(UITTLoginCtrl.findPWSuccess);
        stub.Stop();
        Object.Destroy(win.gameObject);
    }

    [Fact]
    public void PasswordResetWithoutAccountServerShowsNetworkTip()
    {
        // Nothing listens on the chosen port, so the send fails with the network message.
        UITTFindPW win = FindPW(null, "hero", "13800138000", "4321", "secret1");
        int mark = ClientFixture.Mark;
        win.SendFindKey();
        Assert.True(ClientFixture.Until(() => ClientFixture.Logged(mark, "[Message] Cannot reach the account server.")));
        Object.Destroy(win.gameObject);
    }

    [Fact]
    public void GettingCodeStartsCountdownOnButton()
    {
        AccountServerStub stub = new AccountServerStub("6000");
        UITTFindPW win = FindPW(stub, "hero", "13800138000", "", "");
        UILabel btn = win.transform.FindChild("btnGetCode/LabTip").GetComponent<UILabel>();
        Assert.Equal("Get code", btn.text);
        // Asking for a code sends act=5 with type=2 and starts a countdown on the button. A second
        // ask during the countdown sends nothing within the wait.
        win.SendGetCode();
        Assert.True(ClientFixture.Until(() => btn.text == "59s"));
        string line;
        Assert.True(stub.Received.TryDequeue(out line));
        Assert.StartsWith("/api/user.php?act=5 name=hero&phone=13800138000&type=2", line);
        win.SendGetCode();
        ClientFixture.Until(() => false, 200);
        Assert.True(stub.Received.IsEmpty);
        stub.Stop();
        Object.Destroy(win.gameObject);
    }
}
