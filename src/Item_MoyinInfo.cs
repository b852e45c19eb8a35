using UnityEngine;

/// <summary>An inscription slot of the inscription page: the worn piece with the slot's "+level", or the empty slot; the label names the slot.</summary>
public class Item_MoyinInfo : MonoBehaviour
{
    /// <summary>Text ids SlotNameText + slot name the slots.</summary>
    const int SlotNameText = 532640;

    bool bInit = false;
    Item_Good item_Good;
    UILabel lab_Name;
    int slotPos = 0;
    /// <summary>Id of the worn piece shown; 0 when empty.</summary>
    public uint GIndex = 0;

    public void Init(GoodsPosType type, int pos, bool bClick)
    {
        if (!bInit)
        {
            bInit = true;
            item_Good = transform.FindChild("Item_Good").GetComponent<Item_Good>();
            lab_Name = transform.FindChild("Lab_Name").GetComponent<UILabel>();
        }
        slotPos = pos;
        item_Good.Init(type, pos, bClick);
        lab_Name.text = UnitySingleton<DataManager>.Instance.GetString(SlotNameText + pos);
    }

    public void Show(Goods gs)
    {
        if (gs == null)
        {
            ShowEmpty();
            return;
        }
        GIndex = gs.ID;
        uint lv = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetMoYinPosLvByPos((uint)slotPos);
        item_Good.SetMoYinGoodsData(gs.GoodIndex, (int)lv, (int)gs.ID);
    }

    public void ShowEmpty()
    {
        GIndex = 0;
        item_Good.ShowEmpty(null);
    }
}
