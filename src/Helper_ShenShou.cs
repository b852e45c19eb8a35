using System.Collections.Generic;
using UnityEngine;

/// <summary>List helpers.</summary>
public partial class Helper
{
    /// <summary>The i-th entry of a list made from a hidden template: cloned beside it the first time, and shown.</summary>
    public static T GetListItem<T>(List<T> items, GameObject org, int i) where T : Component
    {
        if (i >= items.Count)
        {
            T item = Object.Instantiate(org).GetComponent<T>();
            item.transform.parent = org.transform.parent;
            item.transform.localScale = Vector3.one;
            items.Add(item);
        }
        items[i].gameObject.SetActive(true);
        return items[i];
    }
}
