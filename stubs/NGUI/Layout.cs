// Stand-in for the NGUI plugin's layout: UIGrid and UITable place their children, NGUIMath measures
// widgets, NGUITools holds the helper the project calls.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Places its children in cells of cellWidth × cellHeight, left to right and downwards
/// (Horizontal) or top to bottom and rightwards (Vertical), maxPerLine to a line (0: one line).</summary>
public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public enum Sorting
    {
        None,
        Alphabetic,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;
    public bool repositionNow;

    void Start() { Reposition(); }

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    /// <summary>Puts the children (the active ones if hideInactive; by name if Alphabetic, else in
    /// child order) at (column × cellWidth, -row × cellHeight).</summary>
    public void Reposition()
    {
        List<Transform> list = NGUITools.Children(transform, hideInactive);
        if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        for (int i = 0; i < list.Count; i++)
        {
            int along = maxPerLine > 0 ? i % maxPerLine : i;
            int across = maxPerLine > 0 ? i / maxPerLine : 0;
            int col = arrangement == Arrangement.Horizontal ? along : across;
            int row = arrangement == Arrangement.Horizontal ? across : along;
            Transform t = list[i];
            t.localPosition = new Vector3(col * cellWidth, -row * cellHeight, t.localPosition.z);
        }
    }
}

/// <summary>Places its children in a table of columns (0: one row), each cell as large as the widgets
/// of the largest child in its row and column, with padding around each child.</summary>
public class UITable : MonoBehaviour
{
    public int columns = 1;
    public Vector2 padding = Vector2.zero;
    public bool hideInactive = true;
    public bool repositionNow;

    void Start() { Reposition(); }

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    /// <summary>Puts each child so the top left of its widgets' bounds is at the top left of its cell;
    /// rows go downwards from the table's origin.</summary>
    public void Reposition()
    {
        List<Transform> list = NGUITools.Children(transform, hideInactive);
        int cols = columns > 0 ? columns : Math.Max(1, list.Count);
        int rows = (list.Count + cols - 1) / cols;
        var bounds = new Bounds[list.Count];
        var colWidth = new float[cols];
        var rowHeight = new float[rows];
        for (int i = 0; i < list.Count; i++)
        {
            bounds[i] = NGUIMath.CalculateRelativeWidgetBounds(list[i]);
            colWidth[i % cols] = Math.Max(colWidth[i % cols], bounds[i].size.x);
            rowHeight[i / cols] = Math.Max(rowHeight[i / cols], bounds[i].size.y);
        }
        for (int i = 0; i < list.Count; i++)
        {
            int c = i % cols, r = i / cols;
            float left = padding.x, top = -padding.y;
            for (int k = 0; k < c; k++) left += colWidth[k] + padding.x * 2f;
            for (int k = 0; k < r; k++) top -= rowHeight[k] + padding.y * 2f;
            Transform t = list[i];
            t.localPosition = new Vector3(left - bounds[i].min.x, top - bounds[i].max.y, t.localPosition.z);
        }
    }
}

public static class NGUIMath
{
    /// <summary>The box around the enabled widgets on t and its active children, relative to t; each
    /// widget is width × height centred on its transform. Zero when there are none.</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform t)
    {
        Vector3 origin = t.position;
        bool any = false;
        Bounds result = new Bounds(Vector3.zero, Vector3.zero);
        foreach (UIWidget w in t.GetComponentsInChildren<UIWidget>())
        {
            if (!w.enabled) continue;
            Vector3 c = w.transform.position - origin;
            var b = new Bounds(new Vector3(c.x, c.y, 0f), new Vector3(w.width, w.height, 0f));
            if (any) result.Encapsulate(b);
            else result = b;
            any = true;
        }
        return result;
    }
}

public static class NGUITools
{
    /// <summary>Would fit the object's box collider to its widgets; nothing collides here.</summary>
    public static void UpdateWidgetCollider(GameObject go, bool considerInactive) { }

    internal static List<Transform> Children(Transform t, bool activeOnly)
    {
        var list = new List<Transform>();
        for (int i = 0; i < t.childCount; i++)
        {
            Transform c = t.GetChild(i);
            if (!activeOnly || c.gameObject.activeSelf) list.Add(c);
        }
        return list;
    }
}
