/*
 * SetData fills both halves through ShowTalent, then sets the need label and activates the row;
 * Hide only deactivates it, so the last bound data stays in place.
 */
using UnityEngine;

/// <summary>The choice of two pet talents: their icons and names, the choose buttons when the pet may choose, else what it needs.</summary>
public class Item_TalentChoice : MonoBehaviour
{
    public void SetData(PetTalentInfo pTIA, PetTalentInfo pTIB, bool CanChoice, int strNeed)
    {
        ShowTalent("TalentA", pTIA, CanChoice);
        ShowTalent("TalentB", pTIB, CanChoice);
        UILabel labNeed = transform.FindChild("LabNeed").GetComponent<UILabel>();
        // Text 501801 is formatted with strNeed only when the pet cannot choose; while it can, the
        // label is emptied.
        labNeed.text = CanChoice ? string.Empty : string.Format(UnitySingleton<DataManager>.Instance.GetString(501801), strNeed);
        gameObject.SetActive(true);
    }

    void ShowTalent(string path, PetTalentInfo info, bool CanChoice)
    {
        Transform tran = transform.FindChild(path);
        tran.gameObject.SetActive(info != null);
        // A null talent hides its half and returns before any child lookup.
        if (info == null)
            return;
        tran.FindChild("sprIcon").GetComponent<UISprite>().spriteName = info.IconName;
        tran.FindChild("LabName").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(info.NameIndex);
        tran.FindChild("Btn_Choose").gameObject.SetActive(CanChoice);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
