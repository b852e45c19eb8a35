/*
 * Two reward-row widgets look up their child UI nodes once, on first use, and then fill them from
 * a target record. Item_JLGlory shows a formatted honor label and up to six reward goods. It also
 * shows one of three state objects, chosen by the record's RewardState, and its Btn_Get click
 * sends the stored ID to the server. Item_MBGlory shows a description, up to six goods and one of
 * four backgrounds chosen by the record ID. Both hide themselves when given null and activate
 * themselves after filling.
 */
using System.Collections.Generic;
using UnityEngine;

public class Item_JLGlory : MonoBehaviour
{
    /// <summary>
    /// Copied from the record in SetData and sent as honortargetid on click; it stays 0 until
    /// SetData receives a non-null record.
    /// </summary>
    private int CurrID;
    private UILabel labName;
    private GameObject btnGet;
    private GameObject objNoRe;
    private bool bInit = false;
    private GameObject objYesRe;
    /// <summary>
    /// Six fixed slots, found by Init among children Item_Goods1 to Item_Goods6; any goods beyond
    /// the sixth are skipped.
    /// </summary>
    Item_Good[] GoodsList = new Item_Good[6];

    KFSeaHonorTarget currInfo = null;

    /// <summary>
    /// The lookups run only once per instance; SetData and UpdateState call this first so the
    /// cached fields exist whichever of them runs first.
    /// </summary>
    void Init()
    {
        if (bInit)
            return;
        bInit = true;

        labName = transform.FindChild("Lab_Name").GetComponent<UILabel>();
        objYesRe = transform.FindChild("YesReward").gameObject;
        objNoRe = transform.FindChild("Btn_noGet").gameObject;
        btnGet = transform.FindChild("Btn_Get").gameObject;

        for (int i = 0; i < 6; i++)
        {
            GoodsList[i] = transform.FindChild("Item_Goods" + (i + 1).ToString()).GetComponent<Item_Good>();
        }
    }

    public void SetData(KFSeaHonorTarget info)
    {
        Init();
        if (info == null)
        {
            Hide();
            return;
        }
        currInfo =  info;
        labName.text = string.Format(DataManager.Instance.GetString(532016), info.Honor);
        CurrID = info.ID;
        // Every slot is deactivated first so slots filled by an earlier record with more goods do
        // not linger; only the first min(Count, 6) entries are then passed to slots.
        for (int i = 0; i < 6; i++)
        {
            GoodsList[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < info.kfSeaTGoods.Count; i++)
        {
            if (i < 6)
            {
                GoodsList[i].SetData(GoodsManager.Instance.GetGoods(info.kfSeaTGoods[i].Index), info.kfSeaTGoods[i].Count);
            }
        }
        // UpdateState reads currInfo rather than a parameter, so it has to run after currInfo is
        // assigned above.
        UpdateState();
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Can also be called on its own after the stored record's RewardState changes, because it
    /// rereads that record.
    /// </summary>
    public void UpdateState()
    {
        Init();
        if (currInfo == null)
            return;
        // For ID 0, or a RewardState outside 0 to 2, the state objects keep whatever was last
        // shown.
        if (currInfo.ID == 0)
            return;
        switch (currInfo.RewardState)
        {
            case 0://还未领取
                objYesRe.SetActive(false);
                objNoRe.SetActive(true);
                btnGet.SetActive(false);
                break;
            // Claimable: only the get button is visible.
            case 1:
                objYesRe.SetActive(false);
                objNoRe.SetActive(false);
                btnGet.SetActive(true);
                break;
            // Already claimed: only the YesReward object is visible.
            case 2:
                objYesRe.SetActive(true);
                objNoRe.SetActive(false);
                btnGet.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// 领取荣耀奖励
    /// </summary>
    public void _OnClick(string name)
    {
        switch (name)
        {
            case "Btn_Get":
                // Sends the ID captured by the last SetData; nothing on screen changes here, the
                // state objects only move when UpdateState runs again.
                MSGC2S_MSERVERARENA_GETHONORREWARD msg = new MSGC2S_MSERVERARENA_GETHONORREWARD();
                msg.honortargetid = CurrID;
                NetManager.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
                break;
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}

public class Item_MBGlory : MonoBehaviour
{
    private UILabel labName;
    private bool bInit = false;
    GameObject[] objBG = new GameObject[4];
    Item_Good[] GoodsList = new Item_Good[6];

    void Init()
    {
        if (bInit)
            return;
        bInit = true;

        labName = transform.FindChild("Lab_Name").GetComponent<UILabel>();

        for (int i = 0; i < 6; i++)
        {
            GoodsList[i] = transform.FindChild("Item_Goods" + (i + 1).ToString()).GetComponent<Item_Good>();
        }

        for (int i = 0; i < 4; i++)
        {
            // Backgrounds come from children named 1BG to 4BG.
            objBG[i] = transform.FindChild((i + 1).ToString() + "BG").gameObject;
        }
    }

    public void SetData(KFSeaDanTarget info)
    {
        Init();
        if (info == null)
        {
            Hide();
            return;
        }

        // Desc is used as a key into the string table, not shown directly.
        labName.text = DataManager.Instance.GetString(info.Desc);
        for (int i = 0; i < 6; i++)
        {
            GoodsList[i].gameObject.SetActive(false);
        }
        List<KFSeaTGoods> RewardGoods = info.mySeaTGoods;
        for (int i = 0; i < RewardGoods.Count; i++)
        {
            if (i < 6)
            {
                GoodsList[i].SetData(GoodsManager.Instance.GetGoods(RewardGoods[i].Index), RewardGoods[i].Count);
            }
        }

        // IDs 1 to 3 select 1BG to 3BG; any other ID, such as 0 or 5, falls to the default and
        // shows 4BG.
        switch (info.ID)
        {
            case 1:
                objBG[0].SetActive(true);
                objBG[1].SetActive(false);
                objBG[2].SetActive(false);
                objBG[3].SetActive(false);
                break;
            case 2:
                objBG[0].SetActive(false);
                objBG[1].SetActive(true);
                objBG[2].SetActive(false);
                objBG[3].SetActive(false);
                break;
            case 3:
                objBG[0].SetActive(false);
                objBG[1].SetActive(false);
                objBG[2].SetActive(true);
                objBG[3].SetActive(false);
                break;
            default:
                objBG[0].SetActive(false);
                objBG[1].SetActive(false);
                objBG[2].SetActive(false);
                objBG[3].SetActive(true);
                break;
        }
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
