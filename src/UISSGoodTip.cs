/*
 * Both public methods build a name and a description line for the entry, then the shared Show
 * fills the icon item and the two labels and activates the tip.
 */
using UnityEngine;

/// <summary>
/// The divine beast window's item tip: a gear piece with its intensify level and grade, or a plain
/// item with its description.
/// </summary>
public class UISSGoodTip : MonoBehaviour
{
    public void ShowCurEq(SSEquipServer eq)
    {
        GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods((int)eq.baseIndex);
        // With an intensify level such as 3, the equip text id is used as a format and {0}
        // receives "+3"; at level 0 the plain goods name is shown instead.
        string name = eq.intensifyLevel > 0 ? string.Format(UnitySingleton<DataManager>.Instance.GetString(gd.equipLanID), "+" + eq.intensifyLevel)
            : UnitySingleton<DataManager>.Instance.GetString(gd.TextName);
        // The name is coloured by casting the quality to EMyColor, and text 900132 is used as a
        // format for the equip grade.
        Show(eq, MyColor.SetColor(name, (EMyColor)eq.Quality), string.Format(UnitySingleton<DataManager>.Instance.GetString(900132), eq.EquipGrade));
    }

    public void ShowGoods(SSEquipServer eq)
    {
        GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods((int)eq.baseIndex);
        Show(eq, gd.GetName(true), gd.DescString);
    }

    void Show(SSEquipServer eq, string name, string desc)
    {
        gameObject.SetActive(true);
        transform.FindChild("Item_SSGoods").GetComponent<Item_SSGoods>().SetData(eq.EquipID, (int)eq.baseIndex, (int)eq.intensifyLevel);
        transform.FindChild("Lab_name").GetComponent<UILabel>().text = name;
        transform.FindChild("Lab_desc").GetComponent<UILabel>().text = desc;
        if (LOG.Log)
            Debug.Log("[SSGoodTip] " + name + " " + desc);
    }
}
