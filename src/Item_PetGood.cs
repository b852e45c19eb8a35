/*
 * Shows one pet good in a UI slot. The slot finds its icon, quality and strength widgets under its
 * transform the first time it is used. It then shows a plus placeholder, or the good's icon,
 * quality and "+N" level when DataManager reports the good at the given index. IsEmpty records
 * which state is shown.
 */
using UnityEngine;

public class Item_PetGood : MonoBehaviour
{
    private uint gID;
    private UISprite sprIcon;
    private UISprite sprQuan;
    private bool bInit;
    private UILabel labStrength;
    public bool IsEmpty;

    public Item_PetGood()
    {
    }

    public uint GetEquipID()
    {
        return this.gID;
    }

    /// <summary>
    /// Runs only once per instance, so SetEmpty and SetData can both call it freely.
    /// </summary>
    private void InitCompent()
    {
        if (this.bInit)
        {
            return;
        }
        this.bInit = true;
        this.sprIcon = base.transform.FindChild("sprIcon").GetComponent<UISprite>();
        this.sprQuan = base.transform.FindChild("sprQuan").GetComponent<UISprite>();
        this.labStrength = base.transform.FindChild("Lab_Strength").GetComponent<UILabel>();
    }

    public void SetEmpty()
    {
        this.InitCompent();
        // Empty via SetEmpty shows a plus placeholder, but leaves gID unchanged.
        this.sprIcon.enabled = true;
        this.sprIcon.spriteName = "jiahao_icon";
        this.sprQuan.enabled = false;
        this.labStrength.text = string.Empty;
        this.IsEmpty = true;
    }

    /// <summary>
    /// goodIndex picks the data entry, while goodID is only stored for GetEquipID; for example,
    /// strenLV 3 shows "+3" and 0 shows nothing.
    /// </summary>
    public void SetData(uint goodID, int strenLV, int goodIndex)
    {
        this.InitCompent();
        if (UnitySingleton<DataManager>.Instance.GameHaveThisPetGood(goodIndex))
        {
            this.IsEmpty = false;
            this.gID = goodID;
            this.labStrength.text = (strenLV == 0) ? string.Empty : ("+" + strenLV.ToString());
            this.sprIcon.enabled = true;
            this.sprIcon.spriteName = UnitySingleton<DataManager>.Instance.GetPetGood(goodIndex).IconName;
            Helper.SetGoodQualityName(this.sprQuan, UnitySingleton<DataManager>.Instance.GetPetGood(goodIndex).quality);
        }
        else
        {
            // Unlike SetEmpty, this branch hides the icon entirely and resets gID to 0.
            this.IsEmpty = true;
            this.gID = 0;
            this.labStrength.text = string.Empty;
            this.sprIcon.enabled = false;
            this.sprQuan.enabled = false;
        }
    }
}
