using System.Collections.Generic;
using UnityEngine;

/// <summary>The fusion put list: an Item_SSHCgood for each piece that may go in the slot at itemPos.</summary>
public class UISSHCFuGood : MonoBehaviour
{
    public static int itemPos = 0;
    List<Item_SSHCgood> items = new List<Item_SSHCgood>();

    public void Show(List<SSEquipServer> list)
    {
        gameObject.SetActive(true);
        GameObject org = transform.FindChild("Grid/Item_SSHCgood").gameObject;
        org.SetActive(false);
        for (int i = 0; i < list.Count; i++)
            Helper.GetListItem(items, org, i).SetData(list[i]);
        for (int i = list.Count; i < items.Count; i++)
            items[i].Hide();
    }
}
