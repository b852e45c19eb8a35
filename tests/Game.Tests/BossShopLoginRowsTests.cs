/*
 * Checks many list-row components one at a time: each test makes a row on a fresh GameObject,
 * fills it through SetData, Show or a similar call, and then reads the text, sprite name or active
 * flag of named children found by transform path. Most expectations also depend on state shared
 * outside the row: singleton managers and configs reached through UnitySingleton, static fields on
 * row and window classes, Global.ServerTime, and the ClientFixture's fake server, which queues
 * messages to the client and records what the client sends. The Client collection keeps these
 * tests from running in parallel with the others in that collection, since they all change that
 * shared state.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[Collection("Client")]
public class BossShopLoginRowsTests
{
    /// <summary>
    /// Shared game data such as boss info, welfare and property configs and devil seals; the tests
    /// take their input rows from it instead of building their own.
    /// </summary>
    static DataManager Data { get { return UnitySingleton<DataManager>.Instance; } }
    /// <summary>
    /// Each call makes a new GameObject named after the component type, so every row has its own
    /// children and no row sees another's data.
    /// </summary>
    static T Row<T>() where T : Component { return new GameObject(typeof(T).Name).AddComponent<T>(); }
    /// <summary>
    /// The path may hold slashes to reach a grandchild, as with "MainObj/LabState".
    /// </summary>
    static Transform T(Component c, string path) { return c.transform.FindChild(path); }
    static string L(Component c, string path) { return T(c, path).GetComponent<UILabel>().text; }
    static string S(Component c, string path) { return T(c, path).GetComponent<UISprite>().spriteName; }
    static bool On(Component c, string path) { return T(c, path).gameObject.activeSelf; }
    /// <summary>
    /// Reaches handlers such as OnClick or OnMessageEvent that the row does not expose publicly;
    /// GetMethod by name alone throws AmbiguousMatchException if the method is overloaded and
    /// returns null if it is absent, so the name must match exactly one method.
    /// </summary>
    static void Call(object o, string method, params object[] args)
    {
        o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
    }
    /// <summary>
    /// Pins the clock to a fixed UTC day at the given hour and minute, in Unix milliseconds, so
    /// countdowns to a daily start come out the same on every run; 11:00 puts a 12:00 start 3600
    /// seconds away.
    /// </summary>
    static void SetServerTime(int hour, int minute)
    {
        Global.ServerTime = (ulong)new DateTimeOffset(2026, 12, 15, hour, minute, 0, TimeSpan.Zero).ToUnixTimeMilliseconds();
    }

    [Fact]
    public void WorldBossRowsShowLevelNameCountdownFollowAndPickTheBossScreen()
    {
        SetServerTime(11, 0);
        UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel = 30;
        BossServerInfo dead = UnitySingleton<ActiveManager>.Instance.GetBossServerData(101);
        // Boss 101 is reported dead with a respawn 60 seconds ahead and marked as followed, which
        // the checks below expect to see as the death mark, the follow mark and a 60-second
        // countdown.
        dead.endtime = Global.ServerTimeForSecond + 60;
        dead.bIsinterest = 1;
        Item_WorldBossInfo row = Row<Item_WorldBossInfo>();
        row.SetData(Data.GetMyBOSSInfo(101), 101);
        Component main = T(row, "MainObj");
        Assert.Equal("LV.40", L(main, "LabLv"));
        Assert.Equal("Stone Golem", L(main, "LabName"));
        Assert.Equal("Boss_101", S(main, "SprIcon"));
        Assert.True(On(main, "ObjDeath") && On(main, "ObjIsCare") && On(main, "ObjCheck"));
        // The label is read back as a TimeSpan; allowing 59 or 60 seconds covers the clock moving
        // on between setting endtime and filling the row.
        int left = (int)TimeSpan.Parse(L(main, "LabState")).TotalSeconds;
        Assert.InRange(left, 59, 60);
        // After 40 frames the label must equal Helper.SetLastTimeShow of one second less, so the
        // row has to refresh its own countdown without another SetData.
        Engine.RunFrames(40);
        Assert.Equal(MySingleton<Helper>.Instance.SetLastTimeShow(left - 1), L(main, "LabState"));

        // A timed boss counts down to its active's next start (12:00); a boss never reported is up.
        Item_WorldBossInfo timed = Row<Item_WorldBossInfo>();
        // With the clock at 11:00 the 12:00 start is 3600 seconds away; accepting 3598 to 3600
        // leaves room for time passing during the test.
        timed.SetData(Data.GetMyBOSSInfo(102), 101);
        Assert.InRange(TimeSpan.Parse(L(T(timed, "MainObj"), "LabState")).TotalSeconds, 3598, 3600);
        Assert.False(On(T(timed, "MainObj"), "ObjCheck"));
        // At 21:00 the same row, refreshed through RefreshMe rather than SetData, must switch to
        // the up state and show ObjCheck.
        SetServerTime(21, 0);
        timed.RefreshMe(102);
        Assert.Equal("Up now", L(T(timed, "MainObj"), "LabState"));
        Assert.True(On(T(timed, "MainObj"), "ObjCheck"));

        // Type 7 shows the level, red below the entry level.
        Item_WorldBossInfo t7 = Row<Item_WorldBossInfo>();
        t7.SetData(Data.GetMyBOSSInfo(103), 0);
        Assert.Equal("LV.80", L(T(t7, "MainObj"), "LabState"));
        Assert.Equal(Color.red, T(t7, "MainObj/LabState").GetComponent<UILabel>().color);

        // OnClick is not public, so it is called by reflection; it records which boss the world
        // boss screen should open on.
        Call(row, "OnClick");
        Assert.Equal(101, UIWorldBoss.WantShowBossID);
        Item_WorldBossInfo kf = Row<Item_WorldBossInfo>();
        // Boss 107 belongs to the other boss screen, so its click sets UIKFBoss.WantShowBossID
        // instead.
        kf.SetData(Data.GetMyBOSSInfo(107), 0);
        Call(kf, "OnClick");
        Assert.Equal(107, UIKFBoss.WantShowBossID);
        kf.Hide();
        // Reset to 0 first so the next check can tell that a hidden row's click no longer sets the
        // id.
        UIKFBoss.WantShowBossID = 0;
        Call(kf, "OnClick");
        Assert.Equal(0, UIKFBoss.WantShowBossID);
    }

    [Fact]
    public void CountryVariablesFromTheServerSetTheType8BossStates()
    {
        Item_WorldBossInfo up = Row<Item_WorldBossInfo>(), down = Row<Item_WorldBossInfo>(), ran = Row<Item_WorldBossInfo>();
        // Before any variable has arrived a type 8 boss is not up.
        up.SetData(Data.GetMyBOSSInfo(104), 0);
        Assert.Equal("Not up", L(T(up, "MainObj"), "LabState"));
        // The fake server sends two country variables; they reach the client through its network
        // handling, not at once, hence the wait below.
        ClientFixture.Server.Send(new MSGS2C_COUNTRY_GETVAR { szVarName = "SYKS_BOSS1", nValue = 1 });
        ClientFixture.Server.Send(new MSGS2C_COUNTRY_GETVAR { szVarName = "SYKS_BOSS2", nValue = 0 });
        // Waits until the second variable is stored; each variable name lands in its own static
        // list on Item_WorldBossInfo, shared by all rows and kept between tests.
        ClientFixture.Until(() => Item_WorldBossInfo.countryInfoList2[0].szVarName == "SYKS_BOSS2");
        Assert.Equal("SYKS_BOSS1", Item_WorldBossInfo.countryInfoList1[0].szVarName);
        // The rows are filled again after the variables arrive: SYKS_BOSS1 = 1 reads as up for
        // boss 104, and SYKS_BOSS2 = 0 as not up for boss 105, with its death mark shown.
        up.SetData(Data.GetMyBOSSInfo(104), 0);
        down.SetData(Data.GetMyBOSSInfo(105), 0);
        Assert.Equal("Up now", L(T(up, "MainObj"), "LabState"));
        Assert.False(On(T(up, "MainObj"), "ObjDeath"));
        Assert.Equal("Not up", L(T(down, "MainObj"), "LabState"));
        Assert.True(On(T(down, "MainObj"), "ObjDeath"));
        // A random (6) boss shows how many are left, or nothing when none are.
        Item_WorldBossInfo.SYKS_RANBoss1 = 3;
        ran.SetData(Data.GetMyBOSSInfo(106), 0);
        Assert.Equal("Wandering Giant", L(T(ran, "MainObj"), "LabLv"));
        Assert.Equal("3 left", L(T(ran, "MainObj"), "LabState"));
        Item_WorldBossInfo.SYKS_RANBoss1 = -1;
        ran.RefreshMe(0);
        Assert.Equal("", L(T(ran, "MainObj"), "LabState"));
    }

    [Fact]
    public void MapRowsTabsDamageAndDropLog()
    {
        SetServerTime(11, 0);
        // Boss 101's endtime is ten minutes ahead, so its map row shows ObjKilled and hides
        // Sprite; boss 102's is five seconds past, so its row shows as alive.
        UnitySingleton<ActiveManager>.Instance.GetBossServerData(101).endtime = Global.ServerTimeForSecond + 600;
        UnitySingleton<ActiveManager>.Instance.GetBossServerData(102).endtime = Global.ServerTimeForSecond - 5;
        Item_MapBoss killed = Row<Item_MapBoss>(), alive = Row<Item_MapBoss>();
        killed.SetData(new MonsterDistribute { orgname = "m_101", level = 40 });
        alive.SetData(new MonsterDistribute { orgname = "m_102", level = 60 });
        // The label puts the boss name and the level on two lines.
        Assert.Equal("Stone Golem\nLV.40", L(killed, "LabInfo"));
        Assert.True(On(killed, "ObjKilled") && !On(killed, "Sprite"));
        Assert.True(!On(alive, "ObjKilled") && On(alive, "Sprite"));

        Item_MapRanBoss ran = Row<Item_MapRanBoss>();
        // Expected position: posx 300 and posz 150, each divided by the second argument 10, give x
        // 30 and y 15, with z at -30.
        ran.SetData(new RandomBossInfo { baseIndex = 106, posx = 300, posz = 150 }, 10);
        Assert.Equal("Wandering Giant", L(ran, "LabInfo"));
        Assert.Equal(new Vector3(30, 15, -30), ran.transform.localPosition);

        Item_BossName tab = Row<Item_BossName>();
        tab.SetData(1, 909002);
        Assert.Equal("Flame Lord", L(tab, "_Label"));
        // GetAcitveID returns the 1 passed as the first SetData argument, and ShowEmpty then
        // deactivates the tab.
        Assert.Equal(1, tab.GetAcitveID());
        tab.ShowEmpty();
        Assert.False(tab.gameObject.activeSelf);

        Item_WorldHurtReward hurt = Row<Item_WorldHurtReward>(), none = Row<Item_WorldHurtReward>();
        hurt.SetData(new worldBossResultInfo { szName = "Ann", damageoutput_value = 5000 }, 20001);
        // The result with no damage output shows "Nobody" in place of its szName.
        none.SetData(new worldBossResultInfo { szName = "Bob" }, 10001);
        Assert.Equal("Ann", L(hurt, "Label_Name"));
        Assert.Equal("5000", L(hurt, "Label_Hurt"));
        Assert.Equal("Icon_20001", S(T(hurt, "Item_Goods"), "SprIcon"));
        Assert.Equal("Nobody", L(none, "Label_Name"));

        Goods gs = new Goods { ID = 9, GoodIndex = 20001, Amount = 1 };
        Item_WorldLog log = Row<Item_WorldLog>();
        // The label starts with the formatted kill time and wraps the dropped goods' name in an
        // NGUI [url=ShowMyGood] link; dropTop = 1 shows the InTop mark, and the label's width is
        // expected to be 974.
        log.SetData(new MyServerWorldLogInfo { time = 1765800000, playerName = "Ann", mapNameID = 909011, monsterNameID = 909001, gs = gs, dropTop = 1 });
        Assert.Equal("2025-12-15 12:00:00 Ann killed Stone Golem in Dark Forest and got [url=ShowMyGood]" + gs.GetGoodsData().GetName(true) + "[/url]", L(log, "LabInfo"));
        Assert.True(On(log, "InTop"));
        Assert.Equal(974, T(log, "LabInfo").GetComponent<UILabel>().width);
        // Clicking opens the goods tip with the very same Goods instance, checked by reference
        // with Assert.Same.
        Call(log, "OnClick");
        Assert.Same(gs, UnitySingleton<UIManager>.Instance.tipGoods);
    }

    [Fact]
    public void LevelFundRowsShowTheirButtonAndClaim()
    {
        // At level 40 the level 30 fund can be claimed, but the level 50 one cannot.
        UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel = 40;
        List<GrandFund> funds = Data.welfareConfig.grandFunds;
        // Cleared so that no fund starts out as already claimed by an earlier test.
        Data.grandFundGeted.Clear();
        Item_GrandFund buy = Row<Item_GrandFund>(), lv30 = Row<Item_GrandFund>(), lv50 = Row<Item_GrandFund>();
        buy.SetData(funds[0], true);
        Assert.Equal("Gems on buying: 300", L(buy, "Label_Des"));
        Assert.Equal("", L(buy, "Label_Des2"));
        lv30.SetData(funds[1], true);
        Assert.Equal("Reach level 30: 500 gems", L(lv30, "Label_Des"));
        Assert.Equal("Claimable from level 30", L(lv30, "Label_Des2"));
        Assert.True(On(lv30, "btn_Get") && !On(lv30, "btn_Replacement") && !On(lv30, "sprIsGet"));
        Assert.Equal("500", L(T(lv30, "Item_Goods"), "Lab_N"));
        // A claim of 200 gems at level 30 switches the row to the replacement button, and the
        // shown amount drops from 500 to 500 - 200 = 300.
        Data.grandFundGeted.Add(new scprotocol.LvFundGetedInfo { nLevel = 30, nGem = 200 });
        lv30.SetBtnState();
        Assert.True(!On(lv30, "btn_Get") && On(lv30, "btn_Replacement"));
        Assert.Equal("300", L(T(lv30, "Item_Goods"), "Lab_N"));
        lv50.SetData(funds[2], true);
        Assert.True(On(lv50, "btn_NoBuy") && !On(lv50, "btn_Get"));
        // ClearSent empties the record of outgoing messages so WaitSent finds the one
        // TrySendGetMsg sends, as JSON text holding nLevel 30.
        ClientFixture.ClearSent();
        lv30.TrySendGetMsg();
        Assert.Contains("\"nLevel\":30", ClientFixture.WaitSent("MSGC2S_MISC_REWARDLVFUND"));
    }

    [Fact]
    public void ShopRowsFlashSaleCloudBuyAndRedPacket()
    {
        // VIP level 2 is below the row's limit of 3, so the VIP label turns red.
        MyVip.VipRealLV = 2;
        Item_SeckGoods vip = Row<Item_SeckGoods>(), free = Row<Item_SeckGoods>();
        vip.SetData(new SeckillMallGoods { nGoodsIndex = 20001, nGoodsCount = 2, nPriceType = (int)EMoneyList.EML_GEM, nOrigPrice = 1000, nNowPrice = 600, nVipLimit = 3, nPlayerRemainCount = 1, nServerRemainCount = 20 });
        // The old price is wrapped in NGUI [s] tags, which strike it through.
        Assert.Equal("[s]1000[/s]", L(vip, "LabPrice"));
        Assert.Equal("600", L(vip, "LabPriceNow"));
        Assert.Equal("Icon_Gem", S(vip, "SprCurrency"));
        Assert.Equal("VIP 3", L(vip, "LabVip"));
        Assert.Equal(Color.red, T(vip, "LabVip").GetComponent<UILabel>().color);
        Assert.Equal("Left: 1 (server 20)", L(vip, "LabLimit"));
        // This entry has no VIP limit, so its LabVip stays empty.
        free.SetData(new SeckillMallGoods { nGoodsIndex = 10001, nPriceType = (int)EMoneyList.EML_GOLD, nNowPrice = 5 });
        Assert.Equal("", L(free, "LabVip"));

        Item_CloudBuy cloud = Row<Item_CloudBuy>();
        // rewardtime is in seconds and is shown as date and time; specount becomes the goods
        // count.
        cloud.SetData(new CloudBuyLogInfo { rolename = "Ann", rewardtime = 1765800000, speindex = 20001, specount = 5 });
        Assert.Equal("Ann", L(cloud, "LabName"));
        Assert.Equal("2025-12-15 12:00:00", L(cloud, "LabTime"));
        Assert.Equal("5", L(T(cloud, "ItemMyGoods"), "Lab_N"));

        ItemHongBaoGet best = Row<ItemHongBaoGet>(), other = Row<ItemHongBaoGet>();
        // The head sprite name joins occ and occstage, and only the best packet enables the win
        // sprite.
        best.SetData(new HongBaoGetInfo { name = "Ann", occ = 2, occstage = 1, value = 88, IsBest = true });
        other.SetData(new HongBaoGetInfo { name = "Bob", occ = 1, value = 12 });
        Assert.Equal("Head_2_1", S(best, "head"));
        Assert.True(T(best, "win").GetComponent<UISprite>().enabled);
        Assert.False(T(other, "win").GetComponent<UISprite>().enabled);
        Assert.Equal("88", L(best, "labCount"));
        Assert.Equal("Bob", L(other, "labName"));
    }

    [Fact]
    public void ServerSelectTabsZonesAndServers()
    {
        Item_MaxServer group = Row<Item_MaxServer>();
        // Group 2 names the object with three zero-padded digits and covers servers 11 to 20.
        group.SetData(2);
        Assert.Equal("MaxServer002", group.name);
        Assert.Equal("Servers 11-20", L(group, "Label"));

        // zones is a static list, so this entry stays there for later tests.
        LoginInfo.zones.Add(new Protocol.ZoneInfo { zoneID = 3, zoneName = "East" });
        Item_MaxServer_N rec = Row<Item_MaxServer_N>(), east = Row<Item_MaxServer_N>();
        // Zone -2 gives the recommended tab; the second argument is the selected zone, so only the
        // row whose zone equals it shows Check.
        rec.SetData(-2, 3);
        east.SetData(3, 3);
        Assert.Equal("Recommended", L(rec, "Label"));
        Assert.False(On(rec, "Check"));
        Assert.Equal("East", L(east, "Label"));
        Assert.True(On(east, "Check"));
        // Zone 9 has no entry in zones, so the label comes out empty.
        east.SetData(9, 3);
        Assert.Equal("", L(east, "Label"));

        Item_MaxServer_Min range = Row<Item_MaxServer_Min>();
        // Here index 2 covers servers 21 to 30, and a selected index equal to it shows check;
        // SetCheck with another index hides it.
        range.SetData(2, 2);
        Assert.Equal("Servers 21-30", L(range, "Label"));
        Assert.True(On(range, "check"));
        range.SetCheck(0);
        Assert.False(On(range, "check"));

        // userNum 2 shows the first two role marks, sign 1 appends (New), and state 1 picks the
        // state sprite.
        LoginInfo.servers[5] = new ServerInfo { zoneid = 5, szName = "S5 Dawn", state = 1, sign = 1, userNum = 2 };
        Item_MinServer server = Row<Item_MinServer>(), down = Row<Item_MinServer>();
        server.SetData(5);
        Assert.Equal("MinServer5", server.name);
        Assert.Equal("S5 Dawn(New)", L(server, "Label"));
        Assert.Equal("ServerState_1", S(server, "sprState"));
        Assert.True(On(server, "Role1") && On(server, "Role2") && !On(server, "Role3"));
        // An entry passed directly; with state 0 and sign 2 the name is followed by (Maintenance).
        down.SetData(new ServerInfo { zoneid = 6, szName = "S6", state = 0, sign = 2 });
        Assert.Equal("S6(Maintenance)", L(down, "Label"));
    }

    [Fact]
    public void CharacterSlotsRenameDeleteAndCreationSkills()
    {
        Item_RoleInfo slot = Row<Item_RoleInfo>(), low = Row<Item_RoleInfo>(), empty = Row<Item_RoleInfo>();
        // Level 120 is expected to read Lv.20 next to the SupremeLv icon, while level 50 keeps its
        // number with no icon.
        slot.SetData(new SelectUserInfo { CharID = 77, CharName = "Ann", Level = 120, Occupation = 2, reName = 1 });
        low.SetData(new SelectUserInfo { CharID = 78, CharName = "Bob", Level = 50, Occupation = 1 });
        // A null entry is an empty slot and shows the weizhi sprite.
        empty.SetData(null);
        Assert.Equal("Ann", L(slot, "Lab_name"));
        Assert.Equal("Lv.20", L(slot, "Lab_Lv"));
        Assert.Equal("SupremeLv", S(slot, "IconLv"));
        Assert.Equal("Occ_2", S(slot, "Sp_Icon"));
        Assert.Equal("Lv.50", L(low, "Lab_Lv"));
        Assert.Equal("", S(low, "IconLv"));
        Assert.Equal("weizhi", S(empty, "Sp_Icon"));
        // The rename button needs this slot to be selected, through curSelectID 77, and reName to
        // be set; the level 50 slot has neither.
        UICheckRole.curSelectID = 77;
        slot.UpdateName();
        low.UpdateName();
        Assert.True(On(slot, "Btn_ReName"));
        Assert.False(On(low, "Btn_ReName"));

        // ReName and DelPlayer pass the slot's id and name to static fields of the windows they
        // open.
        slot.ReName();
        Assert.Equal(77u, UIReName.checkID);
        Assert.True(UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIReName));
        slot.DelPlayer();
        Assert.Equal(77u, UIDelPlayer.playerID);
        Assert.Equal("Ann", UIDelPlayer.playerName);
        Assert.True(UICheckRole.bShowDel);
        // The message box's OK on the delete question sends the delete.
        ClientFixture.ClearSent();
        // The arguments are the message type, false and the OK button; the handler must then send
        // the delete command for charid 77.
        Call(slot, "OnMessageEvent", MessageDisposType.LoginDelPlayer, false, EBtnType.OK);
        Assert.Contains("\"charid\":77", ClientFixture.WaitSent("stLabelDeleteCharSelectUserCmd"));

        List<CreateRS> skills = Data.welfareConfig.createSkills;
        Item_CRSk up = Row<Item_CRSk>(), lower = Row<Item_CRSk>();
        // The two skill entries from the welfare config set each row's icon, position and
        // description id.
        up.Show(skills[0]);
        lower.Show(skills[1]);
        Assert.Equal("Skill_101", S(up, "Icon"));
        Assert.Equal(new Vector3(-120, 33, 0), up.transform.localPosition);
        Assert.Equal(new Vector3(40, -74, 0), lower.transform.localPosition);
        Assert.Equal(909114, lower.DescID);
    }

    [Fact]
    public void PropertyRowsHelpRefineBagSetUpgradeAndMoling()
    {
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        // Fight property slots 1 and 2 give the "100-150" range row; the other two rows read the
        // float slots 5 and 6.
        player.fightProperty[1] = 100;
        player.fightProperty[2] = 150;
        player.fightPropertyF[5] = 0.125f;
        player.fightPropertyF[6] = 0.5f;
        List<GameBasePropertyInfo> help = Data.propertyRowsConfig.baseProperties;
        Item_RoleProHelp range = Row<Item_RoleProHelp>(), percent = Row<Item_RoleProHelp>(), scaled = Row<Item_RoleProHelp>();
        range.SetData(help[0]);
        percent.SetData(help[1]);
        scaled.SetData(help[2]);
        Assert.Equal("Attack", L(range, "LabPropertyInfo"));
        Assert.Equal("100-150", L(range, "LabPropertyValue"));
        // P1 uses the current culture, so the expected text is built the same way rather than
        // written as a fixed string.
        Assert.Equal((0.25f).ToString("P1"), L(percent, "LabPropertyValue"));
        Assert.Equal("5", L(scaled, "LabPropertyValue"));

        // Four of goods 10002 in the bag is the count that the first refine row shows.
        player.GetPackage(PackageTYPE.P_Bag).Add(new Goods { ID = 501, GoodIndex = 10002, Amount = 4 });
        Item_RefineUpGood pick = Row<Item_RefineUpGood>(), keep = Row<Item_RefineUpGood>();
        pick.SetData(Data.propertyRowsConfig.recastUps[0]);
        keep.SetData(Data.propertyRowsConfig.recastUps[1]);
        Assert.Equal("4", L(pick, "LabNum"));
        Assert.Equal("Raises the refine level.", L(pick, "LabTip"));
        // Clicking the second row leaves SelectUpType at 0, while the first row sets it to 1.
        UIRefine.SelectUpType = 0;
        keep.OnClick();
        Assert.Equal(0, UIRefine.SelectUpType);
        pick.OnClick();
        Assert.Equal(1, UIRefine.SelectUpType);

        Item_swBags bag = Row<Item_swBags>();
        // Three slots but only two goods, so the third slot's icon sprite is disabled.
        bag.InitMaxNum(3, GoodsPosType.OtherDefault);
        bag.SetData(new List<Goods> { new Goods { GoodIndex = 20001, Amount = 1 }, new Goods { GoodIndex = 10001, Amount = 7 } });
        Assert.Equal("Icon_20001", S(T(bag, "Item_swGoods1/Item_Goods"), "SprIcon"));
        Assert.Equal("7", L(T(bag, "Item_swGoods2/Item_Goods"), "Lab_N"));
        Assert.False(T(bag, "Item_swGoods3/Item_Goods/SprIcon").GetComponent<UISprite>().enabled);

        List<SuitCollectInfoList> suits = Data.propertyRowsConfig.suits;
        Item_SuitPro two = Row<Item_SuitPro>(), four = Row<Item_SuitPro>();
        // The count 1 does not reach the 2 pieces of the first entry, so its text is grey; the
        // count 4 for the second entry turns it green.
        two.SetData(suits[0], 1);
        four.SetData(suits[1], 4);
        Assert.Equal("2 pieces:", L(two, "Label_Num"));
        Assert.Equal(Color.grey, T(two, "Label_Pro").GetComponent<UILabel>().color);
        // F1 also follows the current culture, hence the expected text is built in code.
        Assert.Equal("Attack +300\nCrit Rate +" + (2.5f).ToString("F1") + "%", L(four, "Label_Pro"));
        Assert.Equal(Color.green, T(four, "Label_Pro").GetComponent<UILabel>().color);

        Item_UpgradeAdd add = Row<Item_UpgradeAdd>(), plain = Row<Item_UpgradeAdd>();
        // Arguments 10, 15 and 5 give the range followed by an NGUI colour-tagged +5; with no
        // addition, only the first value shows.
        add.SetData(1, 10, 15, 5);
        plain.SetData(2, 30, 0, 0);
        Assert.Equal("Attack: ", L(add, "LabPName"));
        Assert.Equal("10-15  [96ff00]+5[-]", L(add, "LabPValue"));
        Assert.Equal("30", L(plain, "LabPValue"));

        Item_MolUpProp rise = Row<Item_MolUpProp>(), same = Row<Item_MolUpProp>();
        // When the next value differs it is shown along with Sprite; equal values leave LabNext
        // empty and hide Sprite.
        rise.Show(1, 100, 120);
        same.Show(2, 50, 50);
        Assert.Equal("Attack +100", L(rise, "LabPro"));
        Assert.Equal("120", L(rise, "LabNext"));
        Assert.True(On(rise, "Sprite"));
        Assert.Equal("", L(same, "LabNext"));
        Assert.False(On(same, "Sprite"));
    }

    [Fact]
    public void DevilSealCirclesShowUnlockLevelMaxInUseAndRedDot()
    {
        DevilSealed first = Data.GetDevilSealedById(1), second = Data.GetDevilSealedById(2);
        DevilSealed_MagicCircle c1 = Row<DevilSealed_MagicCircle>(), c2 = Row<DevilSealed_MagicCircle>();
        // SetData takes the seal, its level and two flags; the first row is at level 3 with
        // stateIcon on, and the second is locked, showing its unlock need and the red dot.
        c1.SetData(first, 3, true, false);
        c2.SetData(second, 0, false, true);
        Assert.Equal("First Seal", L(c1, "name"));
        Assert.Equal("Lv.3", L(c1, "level"));
        Assert.True(On(c1, "level") && !On(c1, "desc") && On(c1, "stateIcon") && !On(c1, "Red_Tip"));
        Assert.Equal("Needs First Seal at level 5", L(c2, "desc"));
        Assert.True(On(c2, "desc") && !On(c2, "level") && On(c2, "Red_Tip"));
        // RefreshShow at level 10, with the same flags as the first row, turns the locked row into
        // a max-level one.
        c2.RefreshShow(10, true, false);
        Assert.Equal("Max level", L(c2, "level"));
        Assert.True(On(c2, "level") && !On(c2, "desc") && On(c2, "stateIcon") && !On(c2, "Red_Tip"));
        c1.Check(true);
        Assert.True(On(c1, "CheckMark"));
        // SealedIndex is the id of the seal the row was given.
        Assert.Equal(2u, c2.SealedIndex);
    }
}
