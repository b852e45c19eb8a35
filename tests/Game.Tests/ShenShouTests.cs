/*
 * Tests the beast window on the shared client. Each test calls Open to rebuild the main player's
 * beasts, worn gear and bag, opens a fresh window and runs a few frames so it can lay out. The
 * test then works tabs, items and static request fields, and checks labels, sprites, active flags
 * and statics. Static selection fields on the window classes outlive a window, so Open resets them
 * before every show. Private OnClick handlers are reached through reflection. Tips and refusals
 * are checked as lines the fixture logged after a mark taken just before the action.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests in the same xUnit collection never run in parallel, which matters because all of them
/// change the one main player and the one UI manager.
/// </summary>
[Collection("Client")]
public class ShenShouTests
{
    /// <summary>
    /// Every test writes into this same player object, so each test has to set all the state it
    /// later reads.
    /// </summary>
    static Player P { get { return UnitySingleton<PlayerManager>.Instance.MainPlayer; } }

    /// <summary>
    /// Builds one worn or bagged piece with quality fixed at 4; lv becomes the intensify level and
    /// grade the EquipGrade, which defaults to 1.
    /// </summary>
    static SSEquipServer Eq(uint id, uint index, uint lv = 0, int grade = 1)
    {
        return new SSEquipServer { EquipID = id, baseIndex = index, Quality = 4, intensifyLevel = lv, EquipGrade = grade };
    }

    /// <summary>Beast 1 assists wearing two pieces, beast 2 is free with three, beast 3 is locked; the bag holds two fusable pieces, a better one and a stone.</summary>
    static UIShenShou Open(byte level)
    {
        // Closes any beast window an earlier test left open, so the Open call below builds a new
        // one from the data set here.
        UnitySingleton<UIManager>.Instance.CloseWindowByID(UI_ID_NAME.UIShenShou, true);
        // Resets the tab, the selected beast, the selected gear and the fusion child set; a
        // selection left by another test would otherwise change which panel and labels appear.
        UIShenShou.curShowType = 0;
        UISSInfo.CurSSid = UIShenShouQH.curEqid = 0;
        UISSHeCheng.CurrChildSetInfo = null;
        P.byLevel = level;
        // Beast 1 takes one assist place, so two places leave one free; the red dot test lowers
        // this to 1 and the free-place dot goes away.
        P.SSZZMaxNum = 2;
        P.ssInfos.Clear();
        P.ssInfos[1] = new ShenShouServerInfo { id = 1, isOpen = 1, isUse = 1 };
        // Beast 1 wears slot 1 (id 101, level 3, grade 2) and slot 2 (id 102, grade 4); its slot 3
        // stays empty.
        P.ssInfos[1].dicEquip[1] = Eq(101, 70001, 3, 2);
        P.ssInfos[1].dicEquip[2] = Eq(102, 70002, 0, 4);
        P.ssInfos[2] = new ShenShouServerInfo { id = 2, isOpen = 1 };
        // Beast 2 wears ids 103, 104 and 105 in slots 1 to 3, all with index 70001.
        for (int i = 1; i <= 3; i++)
            P.ssInfos[2].dicEquip[i] = Eq((uint)(102 + i), 70001);
        // Beast 3 is neither open nor in use, which the window shows as locked.
        P.ssInfos[3] = new ShenShouServerInfo { id = 3 };
        P.ssBag.Clear();
        // Bag order matters to the tests: ssBag[0] and ssBag[1] are the pieces the fusion list
        // offers, and ssBag[3] is the stone whose tip is checked.
        P.ssBag.AddRange(new[] { Eq(201, 70001), Eq(202, 70002), Eq(203, 70003), Eq(204, 70101) });
        UIShenShou win = UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIShenShou) as UIShenShou;
        // The window needs a few frames to fill its grids before any child can be found.
        Engine.RunFrames(3);
        return win;
    }

    static T Child<T>(Component c, string path) { return c.transform.FindChild(path).GetComponent<T>(); }
    static bool Active(Component c, string path) { return c.transform.FindChild(path).gameObject.activeSelf; }
    /// <summary>
    /// Searches public and private instance methods named OnClick and calls the one it finds with
    /// no arguments; the tests use it for handlers they cannot call directly.
    /// </summary>
    static void Click(object o) { o.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(o, null); }

    [Fact]
    public void WindowShowsBeastsGradesMarksAndRedDots()
    {
        // At level 50, beast 1 is selected, assists and shows no dot. Beast 2 is free while a
        // place is open, so it shows a red dot. Beast 3 is blacked out.
        UIShenShou win = Open(50);
        Item_SSInfo[] items = win.transform.FindChild("UI_assist/Grid").GetComponentsInChildren<Item_SSInfo>();
        Assert.Equal(3, items.Length);
        Assert.Equal("Azure Dragon", Child<UILabel>(items[0], "Lab_name").text);
        Assert.Equal("Grade 9", Child<UILabel>(items[0], "Lab_grade").text);
        Assert.True(Active(items[0], "Spr_ass") && Active(items[0], "Spr_Light") && !Active(items[0], "Spr_Red"));
        Assert.True(Active(items[1], "Spr_Red") && !Active(items[1], "Spr_ass"));
        Assert.True(Active(items[2], "Spr_black"));
        Assert.Equal("Icon_70001", Child<UISprite>(win, "UI_assist/Info/Equip1/SprIcon").spriteName);
        // Beast 1 has nothing in slot 3, so that icon sprite is disabled rather than given a name.
        Assert.False(Child<UISprite>(win, "UI_assist/Info/Equip3/SprIcon").enabled);
        Assert.True(Active(win, "Toggles/Btn_hecheng") && Active(win, "Toggles/Btn_dogz/RedTip") && Active(win, "Toggles/Btn_intensify/RedTip"));
        // The second Open at level 30 resets the window, and the fusion tab button is then hidden.
        Assert.False(Active(Open(30), "Toggles/Btn_hecheng"));
    }

    [Fact]
    public void TabsMoveTheMarkerAndClosedFusionShowsItsTip()
    {
        UIShenShou win = Open(30);
        // Each tab moves the shared check marker to its own height: 175 for intensify, 99 for
        // fusion.
        win._OnClick("Btn_intensify");
        Assert.Equal(175f, win.transform.FindChild("Toggles/Spr_check").localPosition.y);
        Assert.True(Active(win, "UI_intensify") && !Active(win, "UI_assist"));
        int mark = ClientFixture.Mark;
        // Below level 45 the fusion tab only logs a tip. The current tab stays 2, meaning
        // intensify, and the fusion panel stays hidden.
        win._OnClick("Btn_hecheng");
        Assert.True(ClientFixture.Logged(mark, "[Tip] Beast fusion opens at level 45"));
        Assert.Equal(2, UIShenShou.curShowType);
        Assert.False(Active(win, "UISSHeCheng"));
        // The level check is made on each click, so raising the level without reopening the window
        // is enough for the next click to work.
        P.byLevel = 45;
        win._OnClick("Btn_hecheng");
        Assert.Equal(99f, win.transform.FindChild("Toggles/Spr_check").localPosition.y);
        Assert.True(Active(win, "UISSHeCheng") && !Active(win, "UI_intensify"));
        win._OnClick("Btn_dogz");
        Assert.True(Active(win, "UI_assist") && !Active(win, "UISSHeCheng"));
    }

    [Fact]
    public void PickingABeastOrAPieceRefreshesThePanelsAndTipsShowTheItem()
    {
        UIShenShou win = Open(50);
        Item_SSInfo[] beasts = win.transform.FindChild("UI_assist/Grid").GetComponentsInChildren<Item_SSInfo>();
        // Selecting beast 2 sets the static CurSSid and moves the highlight. The frames let the
        // info panel take the new name.
        beasts[1].OnClick();
        Engine.RunFrames(3);
        Assert.Equal(2, UISSInfo.CurSSid);
        Assert.Equal("White Tiger", Child<UILabel>(win, "UI_assist/Info/Lab_name").text);
        Assert.True(Active(beasts[1], "Spr_Light") && !Active(beasts[0], "Spr_Light"));

        win._OnClick("Btn_intensify");
        // The intensify grid shows all five worn pieces: beast 1's two pieces come first, then
        // beast 2's three. So eqs[0] is 101 at +3 and eqs[1] is 102 at level 0.
        Item_curEq[] eqs = win.transform.FindChild("UI_intensify/Grid").GetComponentsInChildren<Item_curEq>();
        Assert.Equal(5, eqs.Length);
        Assert.Equal("[C040FF]Beast Claw +3[-]", Child<UILabel>(eqs[0], "Lab_name").text);
        Assert.Equal("Intensify level 3", Child<UILabel>(win, "UI_intensify/Base/Lab_lv").text);
        eqs[1].OnClick();
        Engine.RunFrames(3);
        Assert.Equal(102, UIShenShouQH.curEqid);
        Assert.Equal("Intensify level 0", Child<UILabel>(win, "UI_intensify/Base/Lab_lv").text);
        Assert.True(Active(eqs[1], "light") && !Active(eqs[0], "light"));

        int mark = ClientFixture.Mark;
        // The goods icon inside an entry has its own click handler, which opens the gear tip; the
        // logged text includes grade 2 from Eq(101, 70001, 3, 2).
        Click(Child<Item_SSGoods>(eqs[0], "Item_SSgood"));
        Engine.RunFrames(3);
        Assert.True(ClientFixture.Logged(mark, "[SSGoodTip] [C040FF]Beast Claw +3[-] Adds grade 2"));
        // Setting the static wantshowEQ from outside makes the window open the stone's tip within
        // a few frames, with no click.
        UIShenShou.wantshowEQ = P.ssBag[3];
        Engine.RunFrames(3);
        Assert.True(ClientFixture.Logged(mark, "[SSGoodTip] [2FA6FF]Beast Soul Stone[-] Feeds beast gear."));
    }

    [Fact]
    public void FusionPutsAFittingPieceInASlotAndTakesItOut()
    {
        UIShenShou win = Open(50);
        win._OnClick("Btn_hecheng");
        Item_SSFU slot1 = Child<Item_SSFU>(win, "UISSHeCheng/FuGoods/Item_SSFU1");
        // Slot 4 is locked at this level.
        Assert.True(Active(win, "UISSHeCheng/FuGoods/Item_SSFU4/sprLock"));
        // Of the four bag pieces, the list for slot 1 offers only the two pieces that can be
        // fused.
        Click(slot1);
        Item_SSHCgood[] list = win.transform.FindChild("UISSHeCheng/UISSHCFuGood/Grid").GetComponentsInChildren<Item_SSHCgood>();
        Assert.Equal(2, list.Length);
        // Picking an entry stores the bag object itself in UpGoodList under slot key 1, which is
        // why Assert.Same is used. The slot icon changes at once. The list closes a few frames
        // later.
        list[0].OnClick();
        Assert.Same(P.ssBag[0], UISSHeCheng.UpGoodList[1]);
        Assert.Equal("Icon_70001", Child<UISprite>(slot1, "SprIcon").spriteName);
        Engine.RunFrames(3);
        Assert.False(Active(win, "UISSHeCheng/UISSHCFuGood"));
        // Taking the piece out removes its entry and shows the slot's empty-slot hint again.
        slot1.PutOut();
        Assert.Empty(UISSHeCheng.UpGoodList);
        Assert.True(Active(slot1, "Lab_Tip"));
    }

    [Fact]
    public void PutListReusesHiddenEntriesAndSaysWhenNothingFits()
    {
        UIShenShou win = Open(50);
        win._OnClick("Btn_hecheng");
        Item_SSFU[] slots = win.transform.FindChild("UISSHeCheng/FuGoods").GetComponentsInChildren<Item_SSFU>();
        Transform grid = win.transform.FindChild("UISSHeCheng/UISSHCFuGood/Grid");
        Click(slots[0]);
        // Slot 1 takes the second entry, ssBag[1], so the list for slot 2 offers only ssBag[0].
        grid.GetComponentsInChildren<Item_SSHCgood>()[1].OnClick();
        Click(slots[1]);
        Assert.Single(grid.GetComponentsInChildren<Item_SSHCgood>());
        // After the piece is taken out, slot 3's list shows two entries again. The grid reuses its
        // earlier children, so the count is not 2 + 1.
        slots[0].PutOut();
        Click(slots[2]);
        Assert.Equal(2, grid.GetComponentsInChildren<Item_SSHCgood>().Length);
        // Slot 3 takes ssBag[0] and slot 2 takes the only entry left, ssBag[1], stored under key
        // 2. That leaves nothing for slot 1, so a tip is logged.
        grid.GetComponentsInChildren<Item_SSHCgood>()[0].OnClick();
        Click(slots[1]);
        grid.GetComponentsInChildren<Item_SSHCgood>()[0].OnClick();
        Assert.Same(P.ssBag[1], UISSHeCheng.UpGoodList[2]);
        int mark = ClientFixture.Mark;
        Click(slots[0]);
        Assert.True(ClientFixture.Logged(mark, "[Tip] No beast gear fits this fusion"));
        // Clicking locked slot 4 adds nothing; the list keeps the two pieces placed in slots 2 and
        // 3.
        Click(slots[3]);
        Assert.Equal(2, UISSHeCheng.UpGoodList.Count);
    }

    [Fact]
    public void RedDotsFollowAssistPlacesBagAndWornCount()
    {
        Open(50);
        // These flags are static and are read straight after each data change with no frames run,
        // so they must be worked out from player data on every read.
        Assert.True(UIShenShou.HaveRedTip && Item_SSInfo.HaveRedTip && UISSInfo.HaveEQTip);
        // With a single assist place, all of it used by beast 1, and ssBag[2] removed, the beast
        // and empty-slot dots clear. The window dot stays on.
        P.SSZZMaxNum = 1;
        P.ssBag.RemoveAt(2);
        Assert.True(UIShenShou.HaveRedTip);
        Assert.False(Item_SSInfo.HaveRedTip || UISSInfo.HaveEQTip);
        // Emptying beast 1's slot 2 turns on the empty-slot flag but clears the window dot.
        P.ssInfos[1].dicEquip.Remove(2);
        Assert.False(UIShenShou.HaveRedTip);
        Assert.True(UISSInfo.HaveEQTip);
        // With slot 2 filled by a plain piece and 201 and 202 removed, only the stone is left in
        // the bag, and that is enough to turn the window dot back on. An empty bag turns it off.
        P.ssInfos[1].dicEquip[2] = Eq(102, 70002);
        P.ssBag.RemoveAt(0);
        P.ssBag.RemoveAt(0);
        Assert.True(UIShenShou.HaveRedTip);
        P.ssBag.Clear();
        Assert.False(UIShenShou.HaveRedTip);
    }

    [Fact]
    public void RequestsFromOtherScreensOpenTheBagAndTheIntensifyTab()
    {
        UIShenShou win = Open(50);
        // showBagByPos is a request field that other screens set. After a few frames the bag shows
        // only the pieces for slot 2, which here is just 202 with icon 70002.
        UIShenShou.showBagByPos = 2;
        Engine.RunFrames(3);
        Item_SSGoods[] bag = win.transform.FindChild("UI_assist/Bag/Grid").GetComponentsInChildren<Item_SSGoods>();
        Assert.Equal("Icon_70002", Child<UISprite>(Assert.Single(bag), "SprIcon").spriteName);
        win._OnClick("Btn_hecheng");
        // Setting IsOpenSSQHUI to beast 2's slot 2 piece (id 104) switches from the fusion tab to
        // intensify and selects that piece. The window then clears the field so it is handled
        // once.
        UIShenShou.IsOpenSSQHUI = P.ssInfos[2].dicEquip[2];
        Engine.RunFrames(3);
        Assert.Equal(104, UIShenShouQH.curEqid);
        Assert.True(Active(win, "UI_intensify") && !Active(win, "UI_assist") && !Active(win, "UISSHeCheng"));
        Assert.Equal(2, UIShenShou.curShowType);
        Assert.Equal(175f, win.transform.FindChild("Toggles/Spr_check").localPosition.y);
        Assert.Null(UIShenShou.IsOpenSSQHUI);
    }
}
