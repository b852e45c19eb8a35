/*
 * Lists map entries from miscConfig.mjInfos as cloned markers at their configured coordinates,
 * with a detail panel of up to three reward items and an enter request. A marker click writes its
 * map ID to the static Click_MapID. The window's FixedUpdate picks that up to move the check mark
 * and refill the details. Each Show selects the first entry. SendCX sends the selected entry's
 * script ID when the player's level is high enough, then blocks repeats for about two seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class Item_ActiveUnChar : MonoBehaviour
{
    uint curMapID = 0;
    bool bInit = false;

    GameObject objCheck = null;

    public void SetCheck(uint showID)
    {
        if (!bInit)
        {
            objCheck = transform.FindChild("btn_Check").gameObject;
        }

        // The check mark shows only on the marker whose map ID matches showID.
        objCheck.SetActive(showID == curMapID);
    }

    public void SetData(MiJingInfo mj)
    {
        gameObject.SetActive(true);

        transform.FindChild("Lab_Name").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(mj.NameIndex);
        transform.FindChild("Lab_EnterLv").GetComponent<UILabel>().text = string.Format(UnitySingleton<DataManager>.Instance.GetString(105002), mj.EnterLv);
        transform.FindChild("Lab_Floor").GetComponent<UILabel>().text = string.Format(UnitySingleton<DataManager>.Instance.GetString(105003), mj.Floor);
        transform.FindChild("sprIcon").GetComponent<UISprite>().spriteName = mj.IconName;

        // The position comes straight from PosX/PosY in the config, relative to the parent the
        // window assigns.
        transform.localPosition = new Vector3(mj.PosX, mj.PosY, 0f);

        curMapID = mj.mapID;
    }

    public void OnClick()
    {
        // Only records the map ID. The window's FixedUpdate applies it, so the selection changes
        // on the next fixed step.
        UIActiveUnchar.Click_MapID = curMapID;
    }
}

public class UIActiveUnchar : UIWindow
{
    //---------data
    public static uint Click_MapID = 0;
    bool canEnter = false;
    uint curShowMJID = 0;
    int curMJSID = 0;

    //-------------process
    bool bInit = false;

    Item_Good[] itemG = new Item_Good[3];
    List<Item_ActiveUnChar> items = new List<Item_ActiveUnChar>();

    /// <summary>
    /// Cooldown for SendCX: while bCanClick is false, ClickTime counts down from 2 seconds.
    /// </summary>
    float ClickTime = 2f;
    bool bCanClick = true;

    void InitComponent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;

        for (int i = 0; i < 3; i++)
        {
            itemG[i] = transform.FindChild("Item_Goods" + (i + 1)).GetComponent<Item_Good>();
        }
    }

    public override void Show()
    {
        base.Show();

        InitComponent();
        ClickTime = 2f;
        bCanClick = true;

        // Each Show clones a new marker per config entry, in place of the ones an earlier Show made.
        SetUIData();
    }

    void SetUIData()
    {
        // Item_Unchared stays as the template. The clones are placed under its parent with unit
        // scale.
        GameObject objOrg = transform.FindChild("Item_Unchared").gameObject;
        for (int i = 0; i < items.Count; i++)
        {
            Destroy(items[i].gameObject);
        }
        // The list is emptied at once, so only the new clones are addressed from here on.
        items.Clear();
        for (int i = 0; i < UnitySingleton<DataManager>.Instance.miscConfig.mjInfos.Count; i++)
        {
            Item_ActiveUnChar item = Instantiate(objOrg).GetComponent<Item_ActiveUnChar>();
            items.Add(item);
            item.transform.parent = objOrg.transform.parent;
            item.transform.localScale = Vector3.one;
            item.SetData(UnitySingleton<DataManager>.Instance.miscConfig.mjInfos[i]);
        }

        if (UnitySingleton<DataManager>.Instance.miscConfig.mjInfos.Count > 0)
        {
            ShowMJInfo(UnitySingleton<DataManager>.Instance.miscConfig.mjInfos[0].mapID);
        }
    }

    /// <summary>
    /// Moves every marker's check, then fills the rewards and canEnter from the config for mjID. An
    /// unknown ID moves the check but keeps the previous details and canEnter.
    /// </summary>
    void ShowMJInfo(uint mjID)
    {
        for (int i = 0; i < items.Count; i++)
        {
            items[i].SetCheck(mjID);
        }
        curShowMJID = mjID;

        MiJingInfo mjInfo = UnitySingleton<DataManager>.Instance.GetMijingInfo(mjID);
        if (mjInfo != null)
        {
            canEnter = UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel >= mjInfo.EnterLv;
            curMJSID = mjInfo.scriptID;

            // There are three fixed slots: rewards beyond the third are not shown, and slots
            // without a reward are emptied.
            for (int i = 0; i < 3; i++)
            {
                if (i < mjInfo.mainG.Count)
                {
                    itemG[i].SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(mjInfo.mainG[i].Index), mjInfo.mainG[i].num, false);
                }
                else
                {
                    itemG[i].ShowEmpty(null);
                }
            }
        }
    }

    public void SendCX()
    {
        // A level that is too low shows string 150219. During the cooldown, string 100119 shows
        // and nothing is sent.
        if (canEnter)
        {
            if (!bCanClick)
            {
                UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(100119));
                return;
            }
            bCanClick = false;

            MSGC2S_MISC_CHUANSONG data = new MSGC2S_MISC_CHUANSONG();
            data.type = curMJSID;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(data));
        }
        else
        {
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(150219));
        }
    }

    void FixedUpdate()
    {
        // A click is applied once and then consumed. Clicking the map already shown only clears
        // the pending value.
        if (Click_MapID > 0)
        {
            if (curShowMJID != Click_MapID)
            {
                ShowMJInfo(Click_MapID);
            }
            Click_MapID = 0;
        }

        if (!bCanClick)
        {
            // Counts down with the fixed step and allows SendCX again once ClickTime reaches 0.01,
            // roughly two seconds after the send.
            ClickTime -= Time.fixedDeltaTime;
            if (ClickTime <= 0.01f)
            {
                ClickTime = 2f;
                bCanClick = true;
            }
        }
    }
}
