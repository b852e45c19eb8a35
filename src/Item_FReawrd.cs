using UnityEngine;

/// <summary>A card-flip cumulative reward slot: its goods, the flips it needs, reached and claimed marks.</summary>
public class Item_FReawrd : MonoBehaviour
{
    public void SetData(RollServerAward ra, int curCount)
    {
        transform.FindChild("Item_Goods").GetComponent<Item_Good>().SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(ra.nGoodsIndex), ra.nGoodsCount);
        transform.FindChild("Lab_Count").GetComponent<UILabel>().text = ra.nCount.ToString();
        transform.FindChild("sprRedTip").gameObject.SetActive(curCount >= ra.nCount && ra.ucIsGet == 0);
        transform.FindChild("IsGet").gameObject.SetActive(ra.ucIsGet == 1);
        gameObject.SetActive(true);
    }
}
