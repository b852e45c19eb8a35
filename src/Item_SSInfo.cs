/*
 * Shows one configured entry in a selectable list: its localized name, its icon, and a grade made
 * of the configured base grade plus the grades of equipment in slots 1 to 5. It also shows an
 * in-use marker, a dark overlay while locked, a selection highlight and a red dot. SetData looks
 * up child widgets once through Init, then reads the player's server record for the entry's id.
 * The static CheckRed applies the same red-dot test to every configured entry and sets the shared
 * HaveRedTip flag. Clicks only write static request values on UISSInfo.
 */
using UnityEngine;
using System.Collections.Generic;

public class Item_SSInfo : MonoBehaviour {
    int ThisSSID = 0;
    UILabel dName = null;
    UISprite dIcon = null;
    UILabel uiGrade = null;
    GameObject black = null;
    GameObject redTip = null;
    GameObject assIcon = null;
    bool bInit = false;
    GameObject objCheck = null;
    bool IsRefresh = false;
    public static bool HaveRedTip = false;

    ShenShouServerInfo curSSi = null;
    public static bool IsRefreshRed = false;
    static ShenShouServerInfo curSSI = null;
    /// <summary>
    /// Clears HaveRedTip first. If there is no main player, it returns with the flag still false;
    /// otherwise the flag ends true when any entry is unlocked and not in use while SSZZIsFull is
    /// false.
    /// </summary>
    public static void CheckRed()
    {
        HaveRedTip = false;
        List<SSInfoThis> ssConfigs = UnitySingleton<DataManager>.Instance.dogzConfig.dogzInfos;
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer == null)
            return;
        for (int i = 0; i < ssConfigs.Count; ++i)
        {
            ShenShouServerInfo serverInfo = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSSInfos(ssConfigs[i].id);

            // Configured entries that have no server record are skipped.
            if (serverInfo == null)
                continue;
            //未装备且解锁的可以给红点
            if (serverInfo.isUse == 0 && serverInfo.isOpen == 1 && !UnitySingleton<PlayerManager>.Instance.MainPlayer.SSZZIsFull)
            {
                HaveRedTip = true;
            }
        }
    }

    /// <summary>
    /// Finds child widgets by fixed names only on the first call, so later SetData calls reuse
    /// them.
    /// </summary>
    void Init()
    {
        if (bInit) return;
        bInit = true;
        dName = transform.FindChild("Lab_name").GetComponent<UILabel>();
        uiGrade = transform.FindChild("Lab_grade").GetComponent<UILabel>();
        dIcon = transform.FindChild("Spr_Icon").GetComponent<UISprite>();
        redTip = transform.FindChild("Spr_Red").gameObject;
        black = transform.FindChild("Spr_black").gameObject;
        assIcon = transform.FindChild("Spr_ass").gameObject;
        objCheck = transform.FindChild("Spr_Light").gameObject;
    }
    public void SetData(SSInfoThis dInfo)
    {
        Init();
        ThisSSID = dInfo.id;
        dName.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(dInfo.nameID), new object[0]);

        dIcon.spriteName = dInfo.iconName;

        // This runs after Init, so the highlight matches UISSInfo.CurSSid even on the first
        // SetData.
        SetCheck(UISSInfo.CurSSid);
        curSSI = null;
        ShenShouServerInfo serverInfo = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSSInfos(ThisSSID);
        curSSi = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSSInfos(dInfo.id);
        // Without a server record, the grade, the markers and the red dot keep whatever an earlier
        // SetData on this reused item set.
        if (serverInfo == null)
            return;
        curSSI = serverInfo;
        int equipGrade = GetAllEquipGrade(curSSi);

        // Example: base grade 10 with equipment grades 3 and 4 displays 17 through string 900130.
        uiGrade.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(900130), dInfo.grade + equipGrade);

        SetWidgetShow();

        // This is the same red-dot test as CheckRed, applied to this entry alone.
        redTip.SetActive(curSSi.isUse == 0 && curSSi.isOpen == 1 && !UnitySingleton<PlayerManager>.Instance.MainPlayer.SSZZIsFull);

    }


    /// <summary>
    /// 获取当前所有装备的总价值
    /// </summary>
    /// <returns></returns>
    int GetAllEquipGrade(ShenShouServerInfo ssi)
    {
        int totalGrade = 0;

        if (ssi.dicEquip.Count == 0)
        {
            return 0;
        }
        // Sums only keys 1 to 5, and an empty slot adds 0. Example: slots 1 and 3 holding grades 2
        // and 5 give 7.
        for (int i = 1; i <= 5; ++i)
        {
            int slotGrade = 0;
            if (ssi.dicEquip.ContainsKey(i))
            {
                slotGrade = ssi.dicEquip[i].EquipGrade;
            }
            totalGrade += slotGrade;
        }
        return totalGrade;

    }


    public void SetWidgetShow()
    {
        ShenShouServerInfo curSSi = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSSInfos(ThisSSID);
        assIcon.SetActive(curSSi.isUse == 1);
        black.SetActive(curSSi.isOpen == 0);
    }
    public void OnClick()
    {
        // Id 0 means the item holds no entry. Clicking it still sets IsRefreshUI but leaves
        // wantShowSSID unchanged.
        if (ThisSSID > 0)
        {
            // Clicking the entry that is already current returns before either request is set.
            if (ThisSSID == UISSInfo.CurSSid)
                return;
            UISSInfo.wantShowSSID = ThisSSID;
        }
        UISSInfo.IsRefreshUI = true;
    }

    public void SetCheck(int cID)
    {
        // Before Init has run, the call is ignored, since the widgets are not yet found.
        if (bInit)
        {
            objCheck.SetActive(ThisSSID == cID);
        }
    }
    public void refreshMe()
    {
        if (ThisSSID > 0)
        {
            SetData(UnitySingleton<DataManager>.Instance.GetOneSSInfo(ThisSSID));
        }
    }
    void FixedUpdate()
    {
        if (IsRefresh)
        {
            IsRefresh = false;
            SetWidgetShow();
        }
    }
    public void Hide()
    {
        // Clearing the id makes OnClick and refreshMe skip this item until SetData runs again.
        ThisSSID = 0;
        gameObject.SetActive(false);
    }
}
