using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens and closes the windows under _UIRoot, and puts up tips and messages.
/// </summary>
public partial class UIManager : UnitySingleton<UIManager>, IManager
{
    /// <summary>
    /// The class of each window.
    /// </summary>
    static readonly Dictionary<UI_ID_NAME, string> windowClasses = new Dictionary<UI_ID_NAME, string>
    {
        { UI_ID_NAME.UITips, "UITips" },
        { UI_ID_NAME.UIMessageTip, "UIMessageTip" },
        { UI_ID_NAME.UITipNeedGoods, "UITipNeedGoods" },
        { UI_ID_NAME.UIHelp, "UIHelp" },
        { UI_ID_NAME.UIMyMessageTip, "UIMyMessageTip" },
        { UI_ID_NAME.UIServerWait, "UIServerWait" },
        { UI_ID_NAME.UIBossHurt, "UIBossHurt" },
        { UI_ID_NAME.UIActiveUnchar, "UIActiveUnchar" },
        { UI_ID_NAME.UISendBackSlider, "UISendBackSlider" },
        { UI_ID_NAME.UIKorBind, "UIKorBind" },
        { UI_ID_NAME.UIKorBindTip, "UIKorBindTip" },
        { UI_ID_NAME.UIRechargeSystem, "UIRechargeActive" },
        { UI_ID_NAME.UIGoodsTipNormal, "UIGoodsTipNormal" },
        { UI_ID_NAME.UIGoodsTipFuShi, "UIGoodsTipFuShi" },
        { UI_ID_NAME.UIGoodsTipMoling, "UIGoodsTipMoling" },
        { UI_ID_NAME.UIGoodsTipMoYing, "UIGoodsTipMoYing" },
        { UI_ID_NAME.UIShenShou, "UIShenShou" },
        { UI_ID_NAME.UIReName, "UIReName" },
        { UI_ID_NAME.UICharmValue, "UICharmValue" },
        { UI_ID_NAME.UITuJian, "UITuJian" },
        { UI_ID_NAME.UISkill, "UIYsSkill" },
        { UI_ID_NAME.UIWelfare, "UIWelfare" },
        { UI_ID_NAME.UIYinji, "UIYinji" },
    };

    Dictionary<UI_ID_NAME, UIWindow> windows = new Dictionary<UI_ID_NAME, UIWindow>();

    /// <summary>
    /// Opens the window: the first time its object is made under _UIRoot and its class
    /// added; then Show.
    /// </summary>
    public UIWindow Open(UI_ID_NAME id)
    {
        UIWindow window = GetWindow(id);
        if (window == null)
        {
            string className;
            Type type = windowClasses.TryGetValue(id, out className) ? typeof(UIManager).Assembly.GetType(className) : null;
            if (type == null)
            {
                if (LOG.LogError)
                    Debug.LogError("no window class for " + id);
                return null;
            }
            GameObject go = new GameObject(id.ToString());
            go.transform.parent = transform;
            go.transform.localPosition = Vector3.zero;
            window = go.AddComponent(type) as UIWindow;
            window.windowID = id;
            windows[id] = window;
        }
        if (LOG.Log)
            Debug.Log("UI open: " + id);
        window.Show();
        return window;
    }

    public UIWindow GetWindow(UI_ID_NAME id)
    {
        UIWindow window;
        if (windows.TryGetValue(id, out window) && window != null)
            return window;
        return null;
    }

    /// <summary>
    /// True while the window is open and showing.
    /// </summary>
    public bool HasThisUI(UI_ID_NAME id)
    {
        UIWindow window = GetWindow(id);
        return window != null && window.gameObject.activeSelf;
    }

    /// <summary>
    /// Hides the window; destroy also removes it.
    /// </summary>
    public void CloseWindowByID(UI_ID_NAME id, bool destroy = false)
    {
        UIWindow window = GetWindow(id);
        if (window == null)
            return;
        window.Hide();
        if (destroy)
        {
            windows.Remove(id);
            Destroy(window.gameObject);
        }
    }

    public void ShowTip(TIPS_TYPE type, string text)
    {
        UITips tips = Open(UI_ID_NAME.UITips) as UITips;
        tips.SetTip(type, text);
    }

    /// <summary>
    /// Shows the head of Global's message queue; next finishes with the one shown first, and the
    /// tip closes when none is left.
    /// </summary>
    public void TryToShowMessageTip(bool next)
    {
        if (next && !Global.HaveNextMessage())
        {
            CloseWindowByID(UI_ID_NAME.UIMessageTip);
            return;
        }
        MyMessageInfo info = Global.GetOneMessage();
        if (info == null)
            return;
        UIMessageTip tip = Open(UI_ID_NAME.UIMessageTip) as UIMessageTip;
        tip.SetMessage(info);
    }

    /// <summary>
    /// The UI camera draws the windows; hiding it hides the whole UI.
    /// </summary>
    public void HideUICamera()
    {
        transform.FindChild("Camera").GetComponent<UICamera>().enabled = false;
    }

    public void ShowUICamera()
    {
        transform.FindChild("Camera").GetComponent<UICamera>().enabled = true;
    }
}
