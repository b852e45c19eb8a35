using UnityEngine;

/// <summary>
/// A looping vertical list on a scroll view's panel (like NGUI's UIWrapContent): as the panel
/// scrolls, a row that leaves the view by more than half the rows' height moves to the other end,
/// if its line (realIndex = y / itemSize: 0, -1, -2... downwards) lies in minIndex..maxIndex, and
/// onInitializeItem(row, child index, realIndex) lets the screen bind that line's data.
/// </summary>
public class UIMyWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public int itemSize = 100;
    public int minIndex = 0;
    public int maxIndex = 0;
    public OnInitializeItem onInitializeItem;

    UIPanel mPanel;
    Vector2 mLastOffset;

    public void InitThis()
    {
        mPanel = GetComponent<UIPanel>();
        mLastOffset = mPanel.clipOffset;
    }

    void LateUpdate()
    {
        if (mPanel == null)
            InitThis();
        if (mPanel.clipOffset == mLastOffset)
            return;
        mLastOffset = mPanel.clipOffset;
        WrapContent();
    }

    /// <summary>Moves the rows that left the view to the other end and has each moved row rebound.</summary>
    public void WrapContent()
    {
        int count = transform.childCount;
        float centerY = mPanel.baseClipRegion.y + mPanel.clipOffset.y;
        float extents = itemSize * count * 0.5f;
        for (int i = 0; i < count; i++)
        {
            Transform t = transform.GetChild(i);
            while (true)
            {
                Vector3 pos = t.localPosition;
                float distance = pos.y - centerY;
                if (distance < -extents)
                    pos.y += extents * 2f;
                else if (distance > extents)
                    pos.y -= extents * 2f;
                else
                    break;
                int realIndex = (int)System.Math.Round(pos.y / itemSize);
                if (realIndex < minIndex || realIndex > maxIndex)
                    break;
                t.localPosition = pos;
                if (onInitializeItem != null)
                    onInitializeItem(t.gameObject, i, realIndex);
            }
        }
    }
}
