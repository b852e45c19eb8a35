// Stand-in for the NGUI plugin's controls and tweens: UISlider, UIInput, UICamera, and UITweener
// with TweenAlpha and TweenPosition, which move their value from `from` to `to` over `duration`
// seconds in Update and then disable themselves.
using UnityEngine;

public class UISlider : MonoBehaviour
{
    float mValue = 1f;

    /// <summary>The slider's position, 0..1.</summary>
    public float value
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }
}

public class UIInput : MonoBehaviour
{
    string mValue = string.Empty;

    /// <summary>The text typed in.</summary>
    public string value
    {
        get { return mValue; }
        set { mValue = value ?? string.Empty; }
    }
}

/// <summary>The UI's camera and input; there is no pointer, so the last touch position stays zero
/// unless set.</summary>
public class UICamera : MonoBehaviour
{
    public static Vector3 lastWorldPosition = Vector3.zero;
}

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public float delay;

    float mFactor;
    float mDirection = 1f;
    bool mStarted;
    float mStartTime;

    /// <summary>How far along the tween is, 0..1.</summary>
    public float tweenFactor
    {
        get { return mFactor; }
        set { mFactor = Mathf.Clamp01(value); }
    }

    void Update()
    {
        if (!mStarted)
        {
            mStarted = true;
            mStartTime = Time.time + delay;
        }
        if (Time.time < mStartTime) return;
        mFactor = duration > 0f ? Mathf.Clamp01(mFactor + mDirection * Time.deltaTime / duration) : (mDirection > 0f ? 1f : 0f);
        OnUpdate(mFactor);
        if ((mDirection > 0f && mFactor >= 1f) || (mDirection < 0f && mFactor <= 0f)) enabled = false;
    }

    /// <summary>Goes back to the start of the current direction (the delay counts again).</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection > 0f ? 0f : 1f;
        OnUpdate(mFactor);
    }

    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }

    public void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        enabled = true;
    }

    protected abstract void OnUpdate(float factor);
}

/// <summary>Fades the alpha of the widget or panel on its object. Until from/to are set they are the
/// current alpha, so a tween nobody set up changes nothing.</summary>
public class TweenAlpha : UITweener
{
    float? mFrom;
    float? mTo;
    float mAlpha = 1f;

    public float from { get { return mFrom ?? alpha; } set { mFrom = value; } }
    public float to { get { return mTo ?? alpha; } set { mTo = value; } }

    public float alpha
    {
        get
        {
            UIWidget w = Find<UIWidget>();
            if (w != null) return w.alpha;
            UIPanel p = Find<UIPanel>();
            return p != null ? p.alpha : mAlpha;
        }
        set
        {
            mAlpha = value;
            UIWidget w = Find<UIWidget>();
            if (w != null) w.alpha = value;
            UIPanel p = Find<UIPanel>();
            if (p != null) p.alpha = value;
        }
    }

    T Find<T>() where T : Component
    {
        foreach (T c in GetComponentsInChildren<T>(true))
            if (c.gameObject == gameObject) return c;
        return null;
    }

    protected override void OnUpdate(float factor) { alpha = Mathf.Lerp(from, to, factor); }
}

/// <summary>Moves its transform's local position. Until from/to are set they are the current
/// position, so a tween nobody set up changes nothing.</summary>
public class TweenPosition : UITweener
{
    Vector3? mFrom;
    Vector3? mTo;

    public Vector3 from { get { return mFrom ?? value; } set { mFrom = value; } }
    public Vector3 to { get { return mTo ?? value; } set { mTo = value; } }

    public Vector3 value
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    protected override void OnUpdate(float factor) { value = Vector3.Lerp(from, to, factor); }
}
