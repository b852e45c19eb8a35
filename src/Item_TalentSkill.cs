using UnityEngine;

/// <summary>A learned pet talent: icon framed by the pet's quality, name and level, and the red dot when the pet has the points and stars for its next level.</summary>
public class Item_TalentSkill : MonoBehaviour
{
    public void ShowData(PetTalentAddInfo info, int pStar, int pQua, int havePoint)
    {
        PetTalentInfo talent = UnitySingleton<DataManager>.Instance.GetPetTalent(info.TalentID);
        transform.FindChild("LabName").GetComponent<UILabel>().text = talent == null ? string.Empty : UnitySingleton<DataManager>.Instance.GetString(talent.NameIndex);
        transform.FindChild("LabLv").GetComponent<UILabel>().text = "Lv." + info.Lv;
        transform.FindChild("sprIcon").GetComponent<UISprite>().spriteName = talent == null ? string.Empty : talent.IconName;
        Helper.SetGoodQualityName(transform.FindChild("sprQuan").GetComponent<UISprite>(), pQua);
        transform.FindChild("RedTip").gameObject.SetActive(info.NeedPoint > 0 && havePoint >= info.NeedPoint && pStar >= info.NeedStar);
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
