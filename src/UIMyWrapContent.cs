using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Recycles a fixed pool of rows under a scrolled panel: a row that leaves the clip area moves to
/// the other end and onInitializeItem(go, wrapIndex, realIndex) refills it. Rows run downward from
/// realIndex 0 (maxIndex) to minIndex, itemSize apart.
/// </summary>
public class UIMyWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);
    public int itemSize = 100;
    public int minIndex;
    public int maxIndex;
    public OnInitializeItem onInitializeItem;
    List<Transform> children = new List<Transform>();
    Vector2 lastOffset;

    public void InitThis()
    {
        children.Clear();
        for (int i = 0; i < transform.childCount; i++)
            children.Add(transform.GetChild(i));
        children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
    }

    void Update()
    {
        UIPanel panel = GetComponent<UIPanel>();
        if (panel.clipOffset == lastOffset)
            return;
        lastOffset = panel.clipOffset;
        if (children.Count == 0)
            InitThis();
        float extent = itemSize * children.Count * 0.5f;
        for (int i = 0; i < children.Count; i++)
        {
            Transform t = children[i];
            float distance = t.localPosition.y - panel.clipOffset.y;
            float y = t.localPosition.y;
            if (distance < -extent) y += extent * 2f;
            else if (distance > extent) y -= extent * 2f;
            else continue;
            int realIndex = (int)System.Math.Round(y / itemSize);
            if (realIndex < minIndex || realIndex > maxIndex)
                continue;
            t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z);
            if (onInitializeItem != null)
                onInitializeItem(t.gameObject, i, realIndex);
        }
    }
}
