using UnityEngine;

/// <summary>A goods slot of a bag row: shows an item with its amount, or the slot empty.</summary>
public class Item_swGoods : MonoBehaviour
{
    Item_Good item;
    public Goods curGoods;

    public void InitPos(GoodsPosType gpt, bool click)
    {
        item = transform.FindChild("Item_Goods").GetComponent<Item_Good>();
        item.Init(gpt, click);
    }

    public void SetData(Goods gs)
    {
        curGoods = gs;
        item.SetData(gs, gs.Amount, false);
        gameObject.SetActive(true);
    }

    public void SetEmpty()
    {
        curGoods = null;
        item.ShowEmpty();
    }
}
