/*
 * Shows one level-fund row: SetData stores the row's level, purchase state and total reward, fills
 * the description and tip texts and then calls SetBtnState. SetBtnState asks DataManager how much
 * of this level's reward is already claimed and picks one of four states: not bought or level too
 * low, claim, supplementary claim, or claimed. TrySendGetMsg requests the reward for the stored
 * level.
 */
using UnityEngine;
using ProtoBuf;
using scprotocol;

public class Item_GrandFund : MonoBehaviour
{
    private UILabel labTip;
    private Item_Good item;

    private UILabel labDesc;
    private GameObject btnGet;
    private GameObject objIsGet;

    private GameObject objZJGet;

    // 没有购买时显示的按钮
    private GameObject objCannotGet;
    private bool bInit;
    private bool isBuy;
    private int TotalGem;
    private int myLevel;
    
    void InitComponent()
    {
        if(bInit) { return; }
        bInit = true;

        labDesc = transform.FindChild("Label_Des").GetComponent<UILabel>();
        labTip = transform.FindChild("Label_Des2").GetComponent<UILabel>();
        item = transform.FindChild("Item_Goods").GetComponent<Item_Good>();

        objIsGet = transform.FindChild("sprIsGet").gameObject;
        btnGet = transform.FindChild("btn_Get").gameObject;
        objCannotGet = transform.FindChild("btn_NoBuy").gameObject;
        objZJGet = transform.FindChild("btn_Replacement").gameObject;
    }

    public void SetData(GrandFund gf, bool bBuy)
    {
        InitComponent();
        myLevel = gf.level;
        isBuy = bBuy;
        TotalGem = gf.RewardGem;
        // A level of zero or less leaves the level out of the format arguments, so the localized
        // string receives only DescStr.
        if (gf.level <= 0)
        {
            labDesc.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(gf.DescID), gf.DescStr);
        }
        else
        {
            labDesc.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(gf.DescID), gf.level, gf.DescStr);
        }

        // A tip index of zero or less clears the tip instead of formatting it.
        labTip.text = gf.TipIndex <= 0 ? string.Empty : string.Format(UnitySingleton<DataManager>.Instance.GetString(gf.TipIndex), gf.TipStr);

        SetBtnState();
    }

    // 设置等级基金UI按钮显示的状况
    public void SetBtnState()
    {
        // 已领取的数量
        int claimedFundTotal = UnitySingleton<DataManager>.Instance.GetGrandFundGetedGemNum(myLevel);
        // 剩余没领取的数量
        int numRemainFund = TotalGem - claimedFundTotal;
        // 设置显示数量
        if (numRemainFund == 0)
        {
            // When nothing remains the full total is shown instead of zero; with a total of 100
            // and 40 claimed the slot shows 60.
            item.SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(GameCurrency.GetCurrencyGoodsIndex((int)EMoneyList.EML_COUPONS)), TotalGem);
        }
        else
        {
            item.SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(GameCurrency.GetCurrencyGoodsIndex((int)EMoneyList.EML_COUPONS)), numRemainFund);
        }

        // 如果没有购买或者不能达到领取等级
        if (!isBuy || UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel < myLevel)
        {
            // 未购买 或者小于领取等级
            objIsGet.SetActive(false);
            // Not bought or below the row's level shows only the no-buy button, whatever amount is
            // claimed.
            btnGet.SetActive(false);
            objCannotGet.SetActive(true);
            objZJGet.SetActive(false);
        }
        else
        {
            // With a total of 100: 0 claimed shows only the claim button, 40 claimed shows only
            // the supplementary button, and 100 claimed shows only the claimed marker.
            objIsGet.SetActive(numRemainFund <= 0);
            btnGet.SetActive(claimedFundTotal == 0);
            objCannotGet.SetActive(false);
            objZJGet.SetActive(claimedFundTotal > 0 && numRemainFund > 0);
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    // 尝试发送消息(领取等级基金)
    public void TrySendGetMsg()
    {
        MSGC2S_MISC_REWARDLVFUND msg = new MSGC2S_MISC_REWARDLVFUND();
        msg.nLevel = myLevel;

        // 发送消息
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
    }
}
