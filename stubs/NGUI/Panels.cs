// Stand-in for the NGUI plugin's panels and scrolling: UIPanel (alpha, depth, render queue, clip
// region and offset), UIScrollView and SpringPanel. Scrolling moves the panel's transform one way
// and its clip offset the other, as NGUI does, so the content stays put on screen.
using System;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public enum RenderQueue
    {
        Automatic,
        StartAt,
        Explicit,
    }

    public float alpha = 1f;
    public int depth;
    public RenderQueue renderQueue = RenderQueue.Automatic;
    public int startingRenderQueue = 3000;
    public Vector2 clipOffset;

    /// <summary>Clip region: centre (x, y) and size (z, w); a zero size means no clipping.</summary>
    public Vector4 baseClipRegion;

    // Where the panel was before the scroll view or a spring last started moving it, and where that
    // move left it: a position set from outside in between counts as a new start.
    Vector3 mScrollStartPos;
    Vector2 mScrollStartOffset;
    Vector3 mScrollLastPos;
    Vector2 mScrollLastOffset;
    bool mScrolled;

    /// <summary>The size of the clip region, or of the screen when the panel does not clip.</summary>
    public Vector2 GetViewSize()
    {
        if (baseClipRegion.z > 0f && baseClipRegion.w > 0f) return new Vector2(baseClipRegion.z, baseClipRegion.w);
        return new Vector2(Screen.width, Screen.height);
    }

    /// <summary>Moves the panel to pos, shifting the clip offset by the opposite amount.</summary>
    internal void ScrollTo(Vector3 pos)
    {
        Vector3 current = transform.localPosition;
        if (!mScrolled || current != mScrollLastPos || clipOffset != mScrollLastOffset)
        {
            mScrollStartPos = current;
            mScrollStartOffset = clipOffset;
            mScrolled = true;
        }
        Vector3 delta = pos - current;
        transform.localPosition = pos;
        clipOffset = new Vector2(clipOffset.x - delta.x, clipOffset.y - delta.y);
        mScrollLastPos = pos;
        mScrollLastOffset = clipOffset;
    }

    /// <summary>Undoes the scrolling since the last start (nothing when the position was set from
    /// outside since).</summary>
    internal void ResetScroll()
    {
        if (mScrolled && transform.localPosition == mScrollLastPos && clipOffset == mScrollLastOffset)
        {
            transform.localPosition = mScrollStartPos;
            clipOffset = mScrollStartOffset;
        }
        mScrolled = false;
    }
}

public class UIScrollView : MonoBehaviour
{
    public UIPanel panel { get { return GetComponent<UIPanel>(); } }

    /// <summary>Scrolls the content back to its start: the panel goes back to where it was before it
    /// was scrolled (a position and clip offset the caller set stay as they are).</summary>
    public void ResetPosition() { panel.ResetScroll(); }

    /// <summary>Scrolls the panel by relative (its transform moves, the clip offset follows).</summary>
    public void MoveRelative(Vector3 relative)
    {
        UIPanel p = panel;
        p.ScrollTo(p.transform.localPosition + relative);
    }
}

/// <summary>Springs a panel's transform (and clip offset) to a target position over a few frames,
/// then disables itself.</summary>
public class SpringPanel : MonoBehaviour
{
    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    bool mHasTarget;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.mHasTarget = true;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        if (!mHasTarget) return;
        UIPanel p = GetComponent<UIPanel>();
        Vector3 current = p.transform.localPosition;
        float t = 1f - (float)Math.Exp(-strength * Time.unscaledDeltaTime);
        Vector3 next = Vector3.Lerp(current, target, t);
        bool arrived = (next - target).sqrMagnitude < 0.01f;
        p.ScrollTo(arrived ? target : next);
        if (arrived)
        {
            mHasTarget = false;
            enabled = false;
        }
    }
}
