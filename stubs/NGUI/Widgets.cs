// Stand-in for the NGUI plugin's widgets: UIWidget, UILabel, UIBasicSprite, UISprite, UITexture,
// UIAtlas and NGUIText. They keep their state (text, sprite, colour, alpha, size, fill); nothing is
// drawn, and a label's printed size is estimated from its text and font size.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>A rectangle of UI: colour, alpha and size, centred on its transform.</summary>
public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    int mWidth = 100;
    int mHeight = 100;

    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }

    public virtual int width
    {
        get { return mWidth; }
        set { mWidth = Math.Max(0, value); }
    }

    public virtual int height
    {
        get { return mHeight; }
        set { mHeight = Math.Max(0, value); }
    }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }
}

public class UILabel : UIWidget
{
    public enum Overflow
    {
        ShrinkContent,
        ClampContent,
        ResizeFreely,
        ResizeHeight,
    }

    // NGUI markup: colours [rrggbb]/[aarrggbb]/[-], styles [b][i][u][s][sub][sup][c] and their
    // closings, and links [url=...]...[/url].
    static readonly Regex sMarkup = new Regex(@"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[biusc]|/?sub|/?sup|url=[^\]]*|/url)\]");
    static readonly Regex sUrl = new Regex(@"\[url=([^\]]*)\]");

    string mText = string.Empty;
    public int fontSize = 16;
    public Overflow overflowMethod = Overflow.ShrinkContent;
    public NGUIText.Alignment alignment = NGUIText.Alignment.Left;

    public string text
    {
        get { return mText; }
        set { mText = value ?? string.Empty; }
    }

    /// <summary>Estimated size of the text as printed, markup left out: a character is half the font
    /// size wide (full width beyond ASCII), a line is the font size high, and unless the label
    /// resizes freely, lines wrap at its width.</summary>
    public Vector2 printedSize
    {
        get
        {
            string plain = sMarkup.Replace(mText, string.Empty);
            if (plain.Length == 0) return Vector2.zero;
            float maxWidth = 0f;
            int lines = 0;
            int wrapAt = base.width;
            foreach (string line in plain.Split('\n'))
            {
                float w = 0f;
                foreach (char c in line) w += c < 128 ? fontSize * 0.5f : fontSize;
                if (overflowMethod != Overflow.ResizeFreely && wrapAt > 0 && w > wrapAt)
                {
                    lines += (int)Math.Ceiling(w / wrapAt);
                    maxWidth = Math.Max(maxWidth, wrapAt);
                }
                else
                {
                    lines++;
                    maxWidth = Math.Max(maxWidth, w);
                }
            }
            return new Vector2(maxWidth, lines * fontSize);
        }
    }

    /// <summary>A label that resizes follows its printed size.</summary>
    public override int width
    {
        get { return overflowMethod == Overflow.ResizeFreely ? (int)Math.Ceiling(printedSize.x) : base.width; }
        set { base.width = value; }
    }

    public override int height
    {
        get
        {
            bool resizes = overflowMethod == Overflow.ResizeFreely || overflowMethod == Overflow.ResizeHeight;
            return resizes ? (int)Math.Ceiling(printedSize.y) : base.height;
        }
        set { base.height = value; }
    }

    /// <summary>Hands the label's settings to NGUIText; nothing to do without fonts.</summary>
    public void UpdateNGUIText() { }

    /// <summary>The target of the link under the position: there is no layout, so the first link
    /// ([url=...]) in the text, or null when it has none.</summary>
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        Match m = sUrl.Match(mText);
        return m.Success ? m.Groups[1].Value : null;
    }
}

public abstract class UIBasicSprite : UIWidget
{
    public enum Flip
    {
        Nothing,
        Horizontally,
        Vertically,
        Both,
    }

    public Flip flip = Flip.Nothing;
    float mFillAmount = 1f;

    /// <summary>The part of a filled sprite that shows, 0..1.</summary>
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}

public class UISprite : UIBasicSprite
{
    public string spriteName;
    public UIAtlas atlas;

    /// <summary>Would size the widget to the sprite's pixels; sprites have no pixels here.</summary>
    public void MakePixelPerfect() { }
}

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;
}

/// <summary>A sprite atlas: the names of the sprites it holds.</summary>
public class UIAtlas : MonoBehaviour
{
    public List<string> spriteNames = new List<string>();

    public bool HaveSpriteName(string spriteName) { return spriteNames.Contains(spriteName); }
}

public static class NGUIText
{
    public enum Alignment
    {
        Automatic,
        Left,
        Center,
        Right,
        Justified,
    }

    /// <summary>Would make the font ready for these characters; there are no fonts here.</summary>
    public static void Prepare(string text) { }
}
