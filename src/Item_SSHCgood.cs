/*
 * One pickable entry in a list. SetData shows the piece through the child Item_SSGoods, and a
 * click puts it into the cell at UISSHCFuGood.itemPos.
 */
using UnityEngine;

public class Item_SSHCgood : MonoBehaviour {
    int pos;
    bool bInit = false;
    void Init()
    {
        // The lookup repeats after Hide clears goods, so a reused entry finds its child again.
        if (bInit && goods != null) return;
        bInit = true;
        goods = transform.FindChild("ItemSSGoods").GetComponent<Item_SSGoods>();
    }
    Item_SSGoods goods;
    public void SetData(SSEquipServer gd)
    {
        Init();
        curGd = gd;
        goods.SetData(gd.EquipID, (int)gd.baseIndex, 0);
        gameObject.SetActive(true);
    }
    SSEquipServer curGd;
    public void OnClick()
    {
        if (goods != null)
        {
            UISSHeCheng.PutInGoodsByPos(curGd, UISSHCFuGood.itemPos);
        }
        UISSHeCheng.bHideMe = true;
    }

    public void Hide()
    {
        goods = null;
        gameObject.SetActive(false);
    }
}
