/*
 * Shows one single-recharge reward row for a gem amount: SetData stores the amount, shows it as
 * the label, sets the buttons from the remaining claim count and fills five goods slots. _SendMsg
 * requests the reward by that gem amount, and showBtn can be called again later to update the
 * buttons.
 */
using UnityEngine;
using ProtoBuf;
using scprotocol;

public class Item_SingleR : MonoBehaviour
{
    private UILabel myLab;
    private int myGem;
    private int remainCount;
    private GameObject objGet;
    private bool bInit;
    private GameObject objRecharge;
    private Item_Good[] items = new Item_Good[5];

    public  int GetMyGem()
    {
        return myGem;
    }

    void Init()
    {
        if(bInit) { return; }
        bInit = true;

        objRecharge = transform.FindChild("Btn_Recharge").gameObject;
        objGet = transform.FindChild("Btn_GetReward").gameObject;
        myLab = transform.FindChild("labLimit").GetComponent<UILabel>();
        for (int i = 0; i < 5; i++)
        {
            items[i] = transform.FindChild("ItemRW_" + (i + 1)).GetComponent<Item_Good>();
        }
    }

    public void SetData(SingleRechargeInfo srInfo)
    {
        Init();
        gameObject.SetActive(true);
        myGem = srInfo.gem;
        showBtn(srInfo.remaincount);
        myLab.text = myGem.ToString();
        for (int i = 0; i < 5; i++)
        {
            
            if (srInfo.goods[i].nGoodsIndex == 0)
            {
                items[i].ShowEmpty();
            }
            else {
                    items[i].SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(srInfo.goods[i].nGoodsIndex), srInfo.goods[i].nGoodsNum);
            }
        }
    }

    public void showBtn(int ReCout)
    {
        // Returns before Init has run, since the buttons are not resolved yet; a count of 0 shows
        // the recharge button, any positive count shows the claim button, and a negative count
        // hides both.
        if(!bInit) { return; }
        remainCount = ReCout;
        objRecharge.SetActive(remainCount==0);
        objGet.SetActive(remainCount > 0);
    }

    public void _SendMsg()
    {
        MSGC2S_MC_RECHARGEGIVE_GETREWARD scp = new MSGC2S_MC_RECHARGEGIVE_GETREWARD();
        scp.gem = myGem;

        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(scp));
    }


    public void Hide()
    {

        gameObject.SetActive(false);
    }
}
