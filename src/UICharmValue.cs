/*
 * Shows the static CurrValue when the window opens, with both flower effects off. It redraws in
 * Update only after one of the static flags is raised, then lowers both flags.
 */
using UnityEngine;

/// <summary>The charm window: the player's charm value, and the good or bad flowers just placed.</summary>
public class UICharmValue : UIWindow
{
    public static int CurrValue = 0;
    public static bool bRefreshgood = false;
    public static bool bRefreshbad = false;

    UILabel labValue;
    GameObject objGood;
    GameObject objBad;

    void Awake()
    {
        labValue = transform.FindChild("labValue").GetComponent<UILabel>();
        objGood = transform.FindChild("EffectGood").gameObject;
        objBad = transform.FindChild("EffectBad").gameObject;
    }

    public override void Show()
    {
        base.Show();
        labValue.text = CurrValue.ToString();
        objGood.SetActive(false);
        objBad.SetActive(false);
    }

    void Update()
    {
        if (!bRefreshgood && !bRefreshbad)
            return;
        labValue.text = CurrValue.ToString();
        objGood.SetActive(bRefreshgood);
        objBad.SetActive(bRefreshbad);
        // Both flags are cleared together, so a good flower and a bad flower flagged before the
        // same frame show both effects at once.
        bRefreshgood = bRefreshbad = false;
    }
}
