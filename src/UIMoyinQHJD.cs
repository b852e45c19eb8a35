/*
 * Shows the total strengthening level panel. It sums the strengthening levels of all slots and
 * asks DataManager for the reached bonus tier and the next one. It then writes one of three
 * descriptions into a scrolling label, depending on which of the two tiers exist.
 */
using UnityEngine;

public class UIMoyinQHJD : MonoBehaviour 
{
    private bool bInit = false;
    private UIPanel uiPanel;
    private SpringPanel springP;
    private UIScrollView panelView;
    private UILabel labDes;

    /// <summary>
    /// Caches the panel, its spring and scroll view, and the label under it; the bInit guard makes
    /// repeated calls cheap.
    /// </summary>
    void Init()
    {
        if (bInit) return;
        bInit = true;

        uiPanel = transform.FindChild("Panel").GetComponent<UIPanel>();
        springP = transform.FindChild("Panel").GetComponent<SpringPanel>();
        panelView = transform.FindChild("Panel").GetComponent<UIScrollView>();
        labDes = uiPanel.transform.FindChild("Lab").GetComponent<UILabel>();
    }

    /// <summary>
    /// Fills the text before resetting the scroll, so ResetPosition measures the new label content.
    /// </summary>
    public void Show()
    {
        Init();

        ShowData();
        springP.enabled = false;
        uiPanel.transform.localPosition = new Vector3(-213.0f, 166f, 0f);
        uiPanel.clipOffset = Vector2.zero;
        panelView.ResetPosition();
        
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Builds the description from the current tier (MoyinActCon) and the next tier
    /// (MoyinNextActCon), where a NeedValue of 0 means that tier does not exist. The three if
    /// blocks cover: no tier reached yet, a reached tier with a next one, and a reached tier with
    /// no next one. If both are 0, the label stays empty.
    /// </summary>
    private void ShowData()
    {
        labDes.text = string.Empty;
        // The sum of all slot levels; for example levels 3, 5 and 2 give 10.
        uint sumLv = 0;
        for (EQUIP_MOYINPOS i = EQUIP_MOYINPOS.MOYIN_POS_WEAPON; i < EQUIP_MOYINPOS.MOYIN_POS_SIZE; ++i)
        {
            sumLv += UnitySingleton<PlayerManager>.Instance.MainPlayer.GetMoYinPosLvByPos((uint)i);
        }
        UpgradeActCondition MoyinActCon = new UpgradeActCondition();
        UpgradeActCondition MoyinNextActCon = new UpgradeActCondition();
        // Returns the current tier and fills the next tier through the ref argument; the two new
        // instances above only serve as starting values.
        MoyinActCon = UnitySingleton<DataManager>.Instance.GetMoYinUpgradeAct((int)sumLv, ref MoyinNextActCon);
        string zengjiastr = string.Empty;
        // No tier reached yet: shows the total level, what the next tier needs, and that tier's
        // properties.
        if (MoyinActCon.NeedValue == 0 && MoyinNextActCon.NeedValue != 0)
        {
            zengjiastr = string.Format(UnitySingleton<DataManager>.Instance.GetString(532620), sumLv);
            string xiayigeStr = string.Format(UnitySingleton<DataManager>.Instance.GetString(532619), string.Format(UnitySingleton<DataManager>.Instance.GetString(532618), MoyinNextActCon.NeedValue));
            string NextAddStr = string.Empty;
            // Joins the property lines with newlines, adding a separator only once a line already
            // exists, so there is no leading newline.
            for (int i = 0; i < MoyinNextActCon.Property.Count; i++)
            {
                if (!string.IsNullOrEmpty(NextAddStr))
                {
                    NextAddStr += "\n";
                }
                NextAddStr += UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(MoyinNextActCon.Property[i].Type, MoyinNextActCon.Property[i].Value);
            }
            labDes.text = zengjiastr + xiayigeStr + "\n" + NextAddStr;
        }
        // Both tiers exist: shows the reached tier and its bonuses, then the total level and the
        // next tier's requirement and bonuses.
        if (MoyinActCon.NeedValue != 0 && MoyinNextActCon.NeedValue != 0)
        {
            zengjiastr = string.Format(UnitySingleton<DataManager>.Instance.GetString(532618), MoyinActCon.NeedValue);
            string AddStr = string.Empty;
            for (int i = 0; i < MoyinActCon.Property.Count; i++)
            {
                if (!string.IsNullOrEmpty(AddStr))
                {
                    AddStr += "\n";
                }
                AddStr += UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(MoyinActCon.Property[i].Type, MoyinActCon.Property[i].Value);
            }
            string nowLvStr = string.Format(UnitySingleton<DataManager>.Instance.GetString(532620), sumLv); ;
            string wantLvAddStr = string.Format(UnitySingleton<DataManager>.Instance.GetString(532619), string.Format(UnitySingleton<DataManager>.Instance.GetString(532618), MoyinNextActCon.NeedValue));
            string wantStr = string.Empty;
            for (int i = 0; i < MoyinNextActCon.Property.Count; i++)
            {
                if (!string.IsNullOrEmpty(wantStr))
                {
                    wantStr += "\n";
                }
                wantStr += UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(MoyinNextActCon.Property[i].Type, MoyinNextActCon.Property[i].Value);
            }
            labDes.text = zengjiastr + "\n" + AddStr + "\n" + nowLvStr + wantLvAddStr + "\n" + wantStr;
        }
        // Top tier reached: shows its bonuses and the total level, followed by a fixed string in
        // place of a next requirement.
        if (MoyinActCon.NeedValue != 0 && MoyinNextActCon.NeedValue == 0)
        {
            zengjiastr = string.Format(UnitySingleton<DataManager>.Instance.GetString(532618), MoyinActCon.NeedValue);
            string AddStr = string.Empty;
            for (int i = 0; i < MoyinActCon.Property.Count; i++)
            {
                if (!string.IsNullOrEmpty(AddStr))
                {
                    AddStr += "\n";
                }
                AddStr += UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(MoyinActCon.Property[i].Type, MoyinActCon.Property[i].Value);
            }
            string nowLvStr = string.Format(UnitySingleton<DataManager>.Instance.GetString(532620), sumLv); ;
            string wantLvAddStr = string.Format(UnitySingleton<DataManager>.Instance.GetString(532619), UnitySingleton<DataManager>.Instance.GetString(532621));
            labDes.text = zengjiastr + "\n" + AddStr + "\n" + nowLvStr + wantLvAddStr;
        }
    }
    
    /// <summary>
    /// Init runs first, so Hide works even if Show was never called.
    /// </summary>
    public void Hide()
    {
        Init();

        this.gameObject.SetActive(false);
    }

    public void _OnClick(string btnName)
    { 
        switch(btnName)
        { 
            
        }
    }

}
