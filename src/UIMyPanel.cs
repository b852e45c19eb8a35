/*
 * Records a UIPanel's local position and clip offset once, at creation, so ResetPosition can
 * restore both later; with a null panel, ResetPosition does nothing.
 */
using UnityEngine;

public class UIMyPanel {

    private UIPanel panel;
    private Vector3 pos;
    private Vector2 offset;

    private UIMyPanel(UIPanel p) {
        Init(p);
    }

    public static UIMyPanel Create(UIPanel p) {
        return new UIMyPanel(p);
    }

    private void Init(UIPanel panel) {
        this.panel = panel;
        if (panel != null) {
            pos = panel.transform.localPosition;
            offset = panel.clipOffset;
        } else {
            pos = Vector3.zero;
            offset = Vector2.zero;
        }
    }

    /// <summary>
    /// Restores the values captured at creation, undoing any movement or scrolling since.
    /// </summary>
    public void ResetPosition() {
        if (panel != null) {
            panel.transform.localPosition = pos;
            panel.clipOffset = offset;
        }
    }
}
