/*
 * Shows one cumulative-recharge reward row: SetData stores the tier's ID, required amount and
 * claimed flag, colors the progress text and fills five goods slots. The buttons switch between
 * recharge, claim and claimed; MakeGet marks the row claimed when a reply names its ID, and
 * SetNewRecharNum redraws for a new recharge total from the stored values. SendGetMsg asks the
 * server for this tier's reward by ID.
 */
using UnityEngine;
using ProtoBuf;
using scprotocol;

public class Item_CumulativeR : MonoBehaviour
{
    private bool isGet;
    private uint nNeedRecharge;
    private UILabel labInfo;
    private int aumulativeID;
    private GameObject objGet;
    private bool bInit;
    private GameObject objIsGet;
    private GameObject objRecharge;
    private Item_Good[] items = new Item_Good[5];
    
    void InitComponent()
    {
        if(bInit) { return; }
        bInit = true;
        labInfo = transform.FindChild("LabRechargeInfo").GetComponent<UILabel>();
        objIsGet = transform.FindChild("IsGet").gameObject;
        objRecharge = transform.FindChild("Btn_Recharge").gameObject;
        objGet = transform.FindChild("Btn_GetReward").gameObject;
        for (int i=0;i<5;i++)
        {
            items[i] = transform.FindChild("ItemRW_" + (i+1)).GetComponent<Item_Good>();
        }
    }

    public void SetData(AccumulateInfo  ai, uint nowRecharge)
    {
        InitComponent();

        aumulativeID = ai.nID;
        // A flag of 1 means claimed; the claim button needs enough recharge and no claim, so with
        // 300 of 500 only the recharge button shows.
        objIsGet.SetActive(ai.flag == 1);
        isGet = ai.flag == 1;
        nNeedRecharge = ai.nNeedRecharge;
        objGet.SetActive(nowRecharge >= ai.nNeedRecharge && ai.flag != 1);
        objRecharge.SetActive(nowRecharge < ai.nNeedRecharge);

        string strColor = string.Empty;
        // Green when reached, red otherwise; the [-] closes the color tag, so 300 of 500 renders
        // as a red "300/500" inside the localized text.
        if (nowRecharge >= ai.nNeedRecharge)
        {
            strColor = "[96ff00]";
        }
        else
        {
            strColor = "[ff0000]";
        }
        string strProgress=strColor + nowRecharge + "/" + ai.nNeedRecharge + "[-]";
        labInfo.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(502200), strProgress);
        for (int i = 0; i < 5; i++)
        {
            if (ai.nGoodsIndex[i]!=0)
            {
                // A nonzero goods index fills the slot with that goods and count; zero shows the
                // slot empty. Both arrays need five entries.
                items[i].SetData(UnitySingleton<GoodsManager>.Instance.GetGoods((int)ai.nGoodsIndex[i]), ai.nGoodsCount[i]);
            }
            else
            {
                items[i].ShowEmpty();
            }
        }
        gameObject.SetActive(true);
    }

    public void SendGetMsg()
    {
        MSGC2S_CFG_GETCUMURECHARGEREWARD msg = new MSGC2S_CFG_GETCUMURECHARGEREWARD();
        msg.nID = aumulativeID;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
    }

    public void MakeGet(int aID)
    {
        // Replies for other tiers are ignored; the matching row hides both buttons and keeps isGet
        // so later recharge updates still show it claimed.
        if(aID== aumulativeID)
        {
            isGet = true;
            objIsGet.SetActive(true);
            objGet.SetActive(false);
            objRecharge.SetActive(false);
        }
    }
    /// <summary>
    /// Needs an earlier SetData, which resolves the widgets and stores the required amount and
    /// claim state.
    /// </summary>
    public void SetNewRecharNum(uint nowRecharge) {
        objIsGet.SetActive(isGet);
        objGet.SetActive(nowRecharge >= nNeedRecharge && !isGet);
        objRecharge.SetActive(nowRecharge < nNeedRecharge);
        string strColor = string.Empty;
        if (nowRecharge >= nNeedRecharge)
        {
            strColor = "[96ff00]";
        }
        else
        {
            strColor = "[ff0000]";
        }
        string strProgress = strColor + nowRecharge + "/" + nNeedRecharge + "[-]";
        labInfo.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(502200), strProgress);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
