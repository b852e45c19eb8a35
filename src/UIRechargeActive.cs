/*
 * Runs a tabbed recharge and spending activities window: each tab button is shown only while its
 * panel's static data exists (some also need a server-time window), and the visible buttons are
 * stacked in a column. Show finds child objects once, lays out the tabs, and opens the requested
 * tab, or the first visible one when none was requested. It then refreshes the red-tip badges from
 * the panels' static flags. ShowByType switches panels, and the four recharge/cost tabs also send
 * a server request first. A selection can come from a toggle click, from wantOpenUI before Show,
 * or from openGoUIType, which FixedUpdate applies on a later physics tick.
 */
using GamePool;
using Games.Cost;
using UnityEngine;
public class UIRechargeActive : UIWindow
{
    /// <summary>
    /// Set by the first InitComponent call so the child lookups run only once; FixedUpdate also
    /// checks it so it never touches the badge objects before they are found.
    /// </summary>
    private bool bInit;
    /// <summary>
    /// Selection marker that ShowByType moves under the chosen toggle.
    /// </summary>
    private Transform tranCheck;
    /// <summary>
    /// Set to true to make FixedUpdate re-apply the badge states once; it is cleared as soon as
    /// they are applied.
    /// </summary>
    public static bool bRefreshRed;
    #region UI print
    /// <summary>
    /// Tab on display, or NULL after Hide; ShowByType ignores a request for this same tab.
    /// </summary>
    private UIRecAcitve_Type curShowUIType;
    /// <summary>
    /// Tab to open on the next Show; SetBtnSHow fills it in with the first visible tab when it is
    /// still NULL, and Hide resets it.
    /// </summary>
    public static UIRecAcitve_Type wantOpenUI;
    #endregion
    /// <summary>
    /// Tab requested while the window is already open; FixedUpdate opens it and then resets it to
    /// NULL.
    /// </summary>
    public static UIRecAcitve_Type openGoUIType;
    UIRevelry uiRev;
    UIRollover uiRL;
    UIRecARank uiRank;
    UIRecActives uiCR;
    UIFriendRebate uiFR;
    /// <summary>
    /// Red-tip badge under each toggle, shown from the panels' static flags in SetRedShow.
    /// </summary>
    private GameObject objRedCumu,
        objRedDayCumu,
        objRedDayCost,
        objRedTCost,
        objRedRecRank,
        objRedCostRank,
        objRedRevelry,
        objRedRebate,
        objRedRollover;
    GameObject Toggles, btnCumulativeR, btnDayCumulativeR, btnDayCost, btnTCost, btnRecRank, btnCostRank, btnRevelry, btnRebate, btnFFZ;
    /// <summary>
    /// Calls the static red-tip check of each panel type, without needing a window instance.
    /// </summary>
    public static void CheckRed()
    {
        UIRecActives.CheckAllRed();
        UIRevelry.CheckRevelryRed();
        UIFriendRebate.CheckRedTip();
        UIRollover.CheckRed();
    }
    //清理数据
    public static void ClearAllUIData()
    {
        // With these set to null, SetBtnSHow hides the matching tab buttons on the next Show.
        UIRecActives.UIDayCost = null;
        UIRecActives.UIDayCumu = null;
        UIRecActives.UITotalCost = null;
        UIRecActives.UITotalCumu = null;
        UIRecARank.costRankMsg = null;
        UIRecARank.myCostRankRewardM = null;
        UIRecARank.rechargeRankMsg = null;
        UIRecARank.myRechareRankR = null;
        UIRevelry.RevelryMsg = null;
        UIRollover.ClearAllMsg();
    }
    private void InitComponent()
    {
        // Each later call returns here, so the lookups below happen only on the first Show.
        if (bInit == true)
        {
            return;
        }
        bInit = true;
        Toggles = transform.FindChild("Toggles").gameObject;
        tranCheck = Toggles.transform.FindChild("sprCheck");
        btnCumulativeR = Toggles.transform.FindChild("Toggle_TRecharge").gameObject;
        btnDayCumulativeR = Toggles.transform.FindChild("Toggle_DayRecharge").gameObject;
        btnDayCost = Toggles.transform.FindChild("Toggle_DayCost").gameObject;
        btnTCost = Toggles.transform.FindChild("Toggle_TCost").gameObject;
        btnRecRank = Toggles.transform.FindChild("Toggle_RRank").gameObject;
        btnCostRank = Toggles.transform.FindChild("Toggle_CRank").gameObject;
        btnRevelry = Toggles.transform.FindChild("Toggle_Revelry").gameObject;
        objRedCumu = btnCumulativeR.transform.FindChild("sprRedTip").gameObject;
        objRedDayCost = btnDayCost.transform.FindChild("sprRedTip").gameObject;
        objRedDayCumu = btnDayCumulativeR.transform.FindChild("sprRedTip").gameObject;
        objRedTCost = btnTCost.transform.FindChild("sprRedTip").gameObject;
        objRedRecRank = btnRecRank.transform.FindChild("sprRedTip").gameObject;
        objRedCostRank = btnCostRank.transform.FindChild("sprRedTip").gameObject;
        objRedRevelry = btnRevelry.transform.FindChild("sprRedTip").gameObject;

        // The panels are children of this window, not of Toggles, so they are found from
        // transform.
        uiCR = transform.FindChild("UIRecAcitves").GetComponent<UIRecActives>();
        uiRank = transform.FindChild("UIRecRank").GetComponent<UIRecARank>();
        uiRev = transform.FindChild("UIRevelry").GetComponent<UIRevelry>();
        uiFR = transform.FindChild("UIFriendRebate").GetComponent<UIFriendRebate>();
        uiRL = transform.FindChild("UIRollover").GetComponent<UIRollover>();
        btnRebate = Toggles.transform.FindChild("Toggle_Rebate").gameObject;
        objRedRebate = btnRebate.transform.FindChild("sprRedTip").gameObject;

        btnFFZ = Toggles.transform.FindChild("Toggle_FFZ").gameObject;
        objRedRollover = btnFFZ.transform.FindChild("sprRedTip").gameObject;
    }
    /// <summary>
    /// Order matters: the tabs must be laid out before ShowByType, because SetBtnSHow may fill in
    /// wantOpenUI, and the badges are set only after the panels' checks in CheckRed have run.
    /// </summary>
    public override void Show()
    {
        InitComponent();
        SetBtnSHow();
        ShowByType(wantOpenUI);
        CheckRed();
        SetRedShow();
        base.Show();
    }
    /// <summary>
    /// Only copies flags into badge visibility; it computes nothing itself.
    /// </summary>
    private void SetRedShow()
    {
        objRedDayCumu.SetActive(UIRecActives.bDayCumuRed);
        objRedCumu.SetActive(UIRecActives.bTCumuRed);
        objRedDayCost.SetActive(UIRecActives.bDayCostRed);
        objRedTCost.SetActive(UIRecActives.bTCostRed);
        objRedRecRank.SetActive(UIRecARank.haveRechargeRankRed);
        objRedCostRank.SetActive(UIRecARank.haveCostRankRed);
        objRedRevelry.SetActive(UIRevelry.HaveRevelryRedTip);
        objRedRebate.SetActive(UIFriendRebate.HaveRedTip);
        objRedRollover.SetActive(UIRollover.HaveRedTip);
    }
    /// <summary>
    /// First sets each tab active from its data, then stacks the active ones 90 units apart and
    /// picks a default tab.
    /// </summary>
    private void SetBtnSHow()
    {
        btnDayCumulativeR.SetActive(UIRecActives.UIDayCumu != null);
        btnCumulativeR.SetActive(UIRecActives.UITotalCumu != null);
        btnDayCost.SetActive(UIRecActives.UIDayCost != null);
        btnTCost.SetActive(UIRecActives.UITotalCost != null);
        btnRecRank.SetActive(UIRecARank.rechargeRankMsg != null);
        btnCostRank.SetActive(UIRecARank.costRankMsg != null);
        // Needs both the message and the current server second to lie within the stored start and
        // end times, bounds included.
        btnRevelry.SetActive(UIRevelry.RevelryMsg != null && UnitySingleton<DataManager>.Instance.nEndTime >= Global.ServerTimeForSecond && UnitySingleton<DataManager>.Instance.nStartTime <= Global.ServerTimeForSecond);
        btnRebate.SetActive(UIFriendRebate.myMsg != null);
        // Needs the message, the server time inside its own start/end window, and the function
        // check to pass.
        btnFFZ.SetActive(UIRollover.IsMsgNotNull() && UIRollover.rewardMsg.nEndTime >= Global.ServerTimeForSecond &&
            UIRollover.rewardMsg.nStartTime <= Global.ServerTimeForSecond
            && UnitySingleton<DataManager>.Instance.FunctionCanUse(57, false));

        // Counts the buttons placed so far and is incremented after each use. With only DayCost,
        // TCost and RRank active, they land at y = 0, -90 and -180.
        int iShowCount = 0;
        if (btnDayCumulativeR.activeSelf == true)
        {
            btnDayCumulativeR.transform.localPosition = new Vector3(0, -90 * iShowCount++, 0);
            // Only the first active button in this fixed order becomes the default, and only if
            // nothing was requested earlier.
            if (wantOpenUI == UIRecAcitve_Type.NULL)
            {
                wantOpenUI = UIRecAcitve_Type.DayCumulative;
            }
        }
        if (btnCumulativeR.activeSelf == true)
        {
            btnCumulativeR.transform.localPosition = new Vector3(0, -90 * iShowCount++, 0);
            if (wantOpenUI == UIRecAcitve_Type.NULL)
            {
                wantOpenUI = UIRecAcitve_Type.CumulativeRecharge;
            }
        }
        if (btnDayCost.activeSelf == true)
        {
            btnDayCost.transform.localPosition = new Vector3(0, -90 * iShowCount++, 0);
            if (wantOpenUI == UIRecAcitve_Type.NULL)
            {
                wantOpenUI = UIRecAcitve_Type.DayCost;
            }
        }
        if (btnTCost.activeSelf == true)
        {
            btnTCost.transform.localPosition = new Vector3(0, -90 * iShowCount++, 0);
            if (wantOpenUI == UIRecAcitve_Type.NULL)
            {
                wantOpenUI = UIRecAcitve_Type.TotalCost;
            }
        }
        if (btnRecRank.activeSelf == true)
        {
            btnRecRank.transform.localPosition = new Vector3(0, -90 * iShowCount++, 0);
            if (wantOpenUI == UIRecAcitve_Type.NULL)
            {
                wantOpenUI = UIRecAcitve_Type.RechargeRankA;
            }
        }
        if (btnCostRank.activeSelf == true)
        {
            btnCostRank.transform.localPosition = new Vector3(0, -90 * iShowCount++, 0);
            if (wantOpenUI == UIRecAcitve_Type.NULL)
            {
                wantOpenUI = UIRecAcitve_Type.CostRankActive;
            }
        }
        if (btnRevelry.activeSelf == true)
        {
            btnRevelry.transform.localPosition = new Vector3(0, -90 * iShowCount++, 0);
            if (wantOpenUI == UIRecAcitve_Type.NULL)
            {
                wantOpenUI = UIRecAcitve_Type.RevelryActive;
            }
        }
        if (btnRebate.activeSelf == true)
        {
            btnRebate.transform.localPosition = new Vector3(0, -90 * iShowCount++, 0);
            if (wantOpenUI == UIRecAcitve_Type.NULL)
            {
                wantOpenUI = UIRecAcitve_Type.FriendRebate;
            }
        }
        if (btnFFZ.activeSelf == true)
        {
            btnFFZ.transform.localPosition = new Vector3(0, -90 * iShowCount++, 0);
            if (wantOpenUI == UIRecAcitve_Type.NULL)
            {
                wantOpenUI = UIRecAcitve_Type.Rollover;
            }
        }
    }
    /// <summary>
    /// Sends the tab's info request when needed, moves the marker, shows one panel and hides the
    /// rest.
    /// </summary>
    private void ShowByType(UIRecAcitve_Type type)
    {
        #region print页处理
        // A second click on the open tab does nothing and sends no new request. Hide clears
        // curShowUIType, so the next Show sends the request again.
        if (curShowUIType == type)
        {
            return;
        }
        curShowUIType = type;
        #endregion
        switch (type)
        {
            case UIRecAcitve_Type.DayCost:
                {//每日消耗已经领取的数据 Request
                    MSGC2S_PRE_QUESTCUMUCOSTINFO info = new MSGC2S_PRE_QUESTCUMUCOSTINFO();
                    // nType tells the two cost queries apart: DayCost sends 1 and TotalCost sends
                    // 0. The two recharge queries follow the same pattern, with 1 for
                    // DayCumulative and 0 for CumulativeRecharge.
                    info.nType = 1;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(info));

                    tranCheck.parent = btnDayCost.transform;
                    // All four recharge and cost tabs share the uiCR panel, which receives the
                    // type to tell them apart.
                    uiCR.Show(curShowUIType);
                    uiRank.Hide();
                    uiRev.Hide();
                    uiFR.Hide();
                    uiRL.Hide();
                }
                break;
            case UIRecAcitve_Type.DayCumulative:
                {
                    MSGC2S_PRE_QUESTCUMURECHARGEINFO info = new MSGC2S_PRE_QUESTCUMURECHARGEINFO();
                    info.nType = 1;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(info));

                    tranCheck.parent = btnDayCumulativeR.transform;
                    uiCR.Show(curShowUIType);
                    uiRank.Hide();
                    uiRev.Hide();
                    uiFR.Hide();
                    uiRL.Hide();
                }
                break;
            case UIRecAcitve_Type.CumulativeRecharge:
                {
                    MSGC2S_PRE_QUESTCUMURECHARGEINFO info = new MSGC2S_PRE_QUESTCUMURECHARGEINFO();
                    info.nType = 0;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(info));

                    tranCheck.parent = btnCumulativeR.transform;
                    uiCR.Show(curShowUIType);
                    uiRank.Hide();
                    uiRev.Hide();
                    uiFR.Hide();
                    uiRL.Hide();
                }
                break;
            case UIRecAcitve_Type.TotalCost:
                {//累计消耗已经领取的数据 Request
                    MSGC2S_PRE_QUESTCUMUCOSTINFO info = new MSGC2S_PRE_QUESTCUMUCOSTINFO();
                    info.nType = 0;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(info));

                    tranCheck.parent = btnTCost.transform;
                    uiCR.Show(curShowUIType);
                    uiRank.Hide();
                    uiRev.Hide();
                    uiFR.Hide();
                    uiRL.Hide();
                }
                break;
            // The two rank tabs share uiRank. Neither sends a request here.
            case UIRecAcitve_Type.RechargeRankA:
                {
                    tranCheck.parent = btnRecRank.transform;
                    uiCR.Hide();
                    uiRev.Hide();
                    uiFR.Hide();
                    uiRL.Hide();
                    uiRank.Show(curShowUIType);
                }
                break;
            case UIRecAcitve_Type.CostRankActive:
                {
                    tranCheck.parent = btnCostRank.transform;
                    uiCR.Hide();
                    uiRev.Hide();
                    uiFR.Hide();
                    uiRL.Hide();
                    uiRank.Show(curShowUIType);
                }
                break;
            case UIRecAcitve_Type.RevelryActive:
                tranCheck.parent = btnRevelry.transform;
                uiCR.Hide();
                uiRank.Hide();
                uiFR.Hide();
                uiRL.Hide();
                uiRev.Show(curShowUIType);
                break;
            // FriendRebate and Rollover open through ShowUI, which takes no type.
            case UIRecAcitve_Type.FriendRebate:
                {
                    tranCheck.parent = btnRebate.transform;
                    uiFR.ShowUI();
                    uiCR.Hide();
                    uiRank.Hide();
                    uiRev.Hide();
                    uiRL.Hide();
                }
                break;
            case UIRecAcitve_Type.Rollover:
            {
                    tranCheck.parent = btnFFZ.transform;
                    uiCR.Hide();
                    uiRank.Hide();
                    uiRev.Hide();
                    uiFR.Hide();
                    uiRL.ShowUI();
            }
                break;
        }
        // Runs after any case, even one that matches no tab, and places the marker at the same
        // offset under its current parent.
        tranCheck.localPosition = new Vector3(-5, 0, 0);
    }
    /// <summary>
    /// Clearing both types makes the next Show fall back to the default tab and re-run the selected
    /// tab's request.
    /// </summary>
    public override void Hide()
    {
        curShowUIType = UIRecAcitve_Type.NULL;
        wantOpenUI = UIRecAcitve_Type.NULL;
        base.Hide();
    }
    /// <summary>
    /// btnName matches the toggle object names found in InitComponent. Unknown names are ignored.
    /// </summary>
    public void _OnClick(string btnName)
    {
        switch (btnName)
        {
            case "Toggle_DayRecharge":
                {
                    ShowByType(UIRecAcitve_Type.DayCumulative);
                }
                break;
            case "Toggle_TRecharge":
                {
                    ShowByType(UIRecAcitve_Type.CumulativeRecharge);
                }
                break;
            case "Toggle_DayCost":
                {
                    ShowByType(UIRecAcitve_Type.DayCost);
                }
                break;
            case "Toggle_TCost":
                {
                    ShowByType(UIRecAcitve_Type.TotalCost);
                }
                break;
            case "Toggle_RRank":
                {
                    ShowByType(UIRecAcitve_Type.RechargeRankA);
                }
                break;
            case "Toggle_CRank":
                {
                    ShowByType(UIRecAcitve_Type.CostRankActive);
                }
                break;
            case "Toggle_Revelry":
                {
                    ShowByType(UIRecAcitve_Type.RevelryActive);
                }
                break;
            case "Toggle_Rebate":
                {
                    ShowByType(UIRecAcitve_Type.FriendRebate);
                }
                break;
            case "Toggle_FFZ":
                {
                    // If the function check fails, the click returns here and the current tab
                    // stays open.
                    if (!UnitySingleton<DataManager>.Instance.FunctionCanUse(57, true))
                    {
                        return;
                    }
                    ShowByType(UIRecAcitve_Type.Rollover);
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Polls the static requests set from outside, so a tab switch or badge refresh happens on the
    /// next physics tick, not during the caller's call.
    /// </summary>
    private void FixedUpdate()
    {
        // ShowByType runs before the reset, so a request for the tab already open is simply
        // dropped.
        if (openGoUIType != UIRecAcitve_Type.NULL)
        {
            ShowByType(openGoUIType);
            openGoUIType = UIRecAcitve_Type.NULL;
        }
        // Without bInit, this would call SetRedShow before InitComponent has found the badge
        // objects.
        if (bRefreshRed && bInit)
        {
            bRefreshRed = false;
            SetRedShow();
        }
    }
    #region GO WAY
    /// <summary>
    /// SpecialType is cast straight to UIRecAcitve_Type, so its value must match an enum member; 0
    /// or less leaves both fields unchanged.
    /// </summary>
    internal static void SetGoWayInfo(GoWayInfo gwInfo)
    {
        if (gwInfo.SpecialType > 0)
        {
            // If UIRechargeSystem is already open, the tab is queued for FixedUpdate. Otherwise it
            // is stored for the next Show.
            if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIRechargeSystem))
            {
                openGoUIType = (UIRecAcitve_Type)gwInfo.SpecialType;
            }
            else
            {
                wantOpenUI = (UIRecAcitve_Type)gwInfo.SpecialType;
            }
        }
    }
    #endregion
}
