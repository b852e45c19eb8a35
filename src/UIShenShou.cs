/*
 * Runs a window with three tabs: 1 shows UISSInfo, 2 shows UIShenShouQH and 3 shows UISSHeCheng,
 * with one panel visible at a time and a marker beside the active tab button. Other code sends
 * requests through static fields: wantshowEQ, showBagByPos, IsOpenSSQHUI, IsRefreshRed and
 * IsRefreshSSUI. FixedUpdate acts on each request and then clears it. Red-dot state is also
 * static, so CheckRedTip and HaveRedTip work without an open window. Show must run first, because
 * it calls Init, which looks up the child panels the other methods use.
 */
using UnityEngine;

/// <summary>
/// 神兽界面
/// </summary>
public class UIShenShou : UIWindow
{
    private bool bInit = false;
    private void Init()
    {
        if (bInit)
            return;
        bInit = true;
        check = transform.FindChild("Toggles/Spr_check").gameObject;
        uiAssist = transform.FindChild("UI_assist").GetComponent<UISSInfo>();
        uiIntensify = transform.FindChild("UI_intensify").GetComponent<UIShenShouQH>();
        uihecheng = transform.FindChild("UISSHeCheng").GetComponent<UISSHeCheng>();
        // Btn_hecheng is visible only if FunctionCanUse(109, false) holds when Init first runs,
        // and nothing here updates it later.
        transform.FindChild("Toggles/Btn_hecheng").gameObject.SetActive(UnitySingleton<DataManager>.Instance.FunctionCanUse(109, false));
        objSSRedTip = transform.FindChild("Toggles/Btn_dogz/RedTip").gameObject;
        objQHRedTip = transform.FindChild("Toggles/Btn_intensify/RedTip").gameObject;
        ssgoodTip = transform.FindChild("UISSGoodTip").GetComponent<UISSGoodTip>();
    }
    /// <summary>
    /// When this is non-null, FixedUpdate hands it to uiIntensify and then resets it to null.
    /// </summary>
    public static SSEquipServer IsOpenSSQHUI = null;
    /// <summary>
    /// A value above zero asks FixedUpdate to open the assist bag at that position, and zero means
    /// no request.
    /// </summary>
    public static int showBagByPos = 0;
    
    public static bool HaveRedTip
    {
        get
        {
            // Each read recomputes every red-dot flag before combining them.
            CheckRedTip();
            return Item_SSInfo.HaveRedTip || HaveQHTip;
        }
    }
    public static int CurGType = -1;
   
    public static void CheckRedTip()
    {
        Item_SSInfo.CheckRed();
        UISSInfo.CheckEQTip();
        CheckQHRed();
    }
 
    public static bool IsRefreshRed = false;
    private static bool IsRefreshSSUI = false;

    private UISSInfo uiAssist;
    private UIShenShouQH uiIntensify;
    private UnityEngine.GameObject objSSRedTip, objQHRedTip;
    private GameObject check;
    private UISSGoodTip ssgoodTip;
    private UISSHeCheng uihecheng;



    public static int curShowType = 0;
    
    public static SSEquipServer wantshowEQ;
    SSEquipServer curEq;
    private static bool HaveQHTip = false;
    private static void CheckQHRed()
    {
        HaveQHTip = false;
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer == null)
        {
            return;
        }
        // True only when the bag holds at least one entry and at least five pieces are in use. A
        // missing player or list leaves it false.
        HaveQHTip = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSSBagInfo() != null && UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSSBagInfo().Count > 0
            && UnitySingleton<PlayerManager>.Instance.MainPlayer.GetALLSSUseEq() != null && UnitySingleton<PlayerManager>.Instance.MainPlayer.GetALLSSUseEq().Count >= 5;
    }


    public override void Show()
    {
        Init();
        // curShowType is static, so reopening the window returns to the last tab. Its starting
        // value 0 falls back to tab 1.
        if (curShowType == 0)
        {
            curShowType = 1;
        }
        ShowUIByType(curShowType);
        objSSRedTip.SetActive(Item_SSInfo.HaveRedTip|| UISSInfo.HaveEQTip);
        objQHRedTip.SetActive(HaveQHTip);
        base.Show();
    }

    void CheckBtn(int tabIndex)
    {
        // Example: tabIndex 0 puts the marker at y 251, 1 at y 175 and 2 at y 99, so the positions
        // are 76 units apart.
        check.transform.localPosition = new Vector3(-580, 251 - tabIndex * 76, 0);
        check.gameObject.SetActive(true);
    }

    public void _OnClick(string name)
    {
        switch (name)
        {
            case "Btn_dogz":
                ShowUIByType(1);
                break;
            case "Btn_intensify":
                ShowUIByType(2);
                break;
            case "Btn_hecheng":
                // The third tab needs function 109 to be usable. Otherwise the click is ignored
                // and the current tab stays.
                if (!UnitySingleton<DataManager>.Instance.FunctionCanUse(109, true))
                {
                    break;
                }
                ShowUIByType(3);
                break;
        }
    }

    void ShowUIByType(int type)
    {
        // curShowType is set before CloseCurType runs, so CloseCurType switches on the new type.
        // Each of its cases hides all three panels anyway.
        curShowType = type;
        CloseCurType();
        switch (type)
        {
            case 1:
                {
                    CheckBtn(0);   
                    // This makes the next FixedUpdate call uiAssist.ShowUI a second time.
                    IsRefreshSSUI = true;
                    uiAssist.forUIshenshou = true;
                    uiAssist.ShowUI();
                    uiIntensify.Hide();
                    uihecheng.Hide();
                   
                     
                }
                break;
            case 2:
                {
                    CheckBtn(1);
                    uiIntensify.ShowUI();
                    uiAssist.Hide();
                    uihecheng.Hide();
                   
                }
                break;
            case 3:
                {
                    CheckBtn(2);
                    uiAssist.Hide();
                    uiIntensify.Hide();
                    uihecheng.ShowUI();                    
                }
                break;
        }
    }
    void CloseCurType()
    {
        // A type outside 1 to 3 hides nothing.
        switch (curShowType)
        {
            case 1:
                {
                    uiIntensify.Hide();
                    uiAssist.Hide();
                    uihecheng.Hide();
                    break;
                }
            case 2:
                {
                    uiAssist.Hide();
                    uiIntensify.Hide();
                    uihecheng.Hide();
                    break;
                }
            case 3:
                {
                    uiAssist.Hide();
                    uiIntensify.Hide();
                    uihecheng.Hide();
                    break;
                }
        }
    }
    private void FixedUpdate()
    {
        if (wantshowEQ != null)
        {
            curEq = wantshowEQ;
            var good = UnitySingleton<GoodsManager>.Instance.GetGoods((int)curEq.baseIndex);
            // Pieces with EquipType above zero use the equipment tip, and all others use the plain
            // goods tip.
            if (good.EquipType > 0)
            {
                ssgoodTip.ShowCurEq(curEq);
            }
            else
            {
                ssgoodTip.ShowGoods(curEq);
            }
            wantshowEQ = null;
        }

		if (showBagByPos > 0)  
		{
			uiAssist.OpenBag(showBagByPos);
			showBagByPos = 0;
		}
        // Opens the enhancement tab on the requested piece.
        if (IsOpenSSQHUI != null)
        {
            // These are set before ShowUIByType(2) calls uiIntensify.ShowUI, so they are in place
            // when that panel opens.
            uiIntensify.IsfromUISSInfo = true;
            uiIntensify.curQHEq = IsOpenSSQHUI;
            ShowUIByType(2);
            IsOpenSSQHUI = null;
        }
        if(IsRefreshRed)
        {
            // The flag is cleared first. CheckRedTip already runs CheckQHRed, so the later call
            // repeats that work.
            IsRefreshRed = false;
            CheckRedTip();
            objSSRedTip.SetActive(Item_SSInfo.HaveRedTip|| UISSInfo.HaveEQTip);
            CheckQHRed();
            objQHRedTip.SetActive(HaveQHTip);
        }
        if(IsRefreshSSUI)
        {
            IsRefreshSSUI = false;
            uiAssist.ShowUI();
        }
    }

    public override void Hide()
    {
        base.Hide();
    }
}
