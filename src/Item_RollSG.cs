/*
 * Finds the goods for the server's goods index and hands it, with the count, to the child
 * Item_Good, then shows the row.
 */
using UnityEngine;

/// <summary>A row of the card-flip prize list.</summary>
public class Item_RollSG : MonoBehaviour
{
    public void SetData(RollServerGoods sg)
    {
        transform.FindChild("Item_Goods").GetComponent<Item_Good>().SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(sg.nGoodsIndex), sg.nGoodsCount);
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
