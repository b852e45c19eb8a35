/*
 * Switches a talent slot between two views. The single-info SetData shows the confirmed-talent
 * child, records its ID and sets show type 2. The two-info overload shows the choice child and
 * sets type 1. ShowUpEffect replays the upgrade effect only while type 2 is showing and the ID
 * matches.
 */
using UnityEngine;

public class Item_Talents : MonoBehaviour
{
    private bool bInit = false;
    private int curShowType = 0;
    private uint curTalentID = 0;
    private GameObject objUpEffect;

    public void ShowUpEffect(uint upID)
    {
        // Before any SetData the type is 0, so the uncached effect object is never touched here.
        if (curShowType == 2 && curTalentID == upID)
        {
            // Deactivating first means the reactivation replays the effect even while it is
            // already visible.
            objUpEffect.SetActive(false);
            objUpEffect.SetActive(true);
        }
    }

    private Item_TalentSkill itemTalentSkill;
    private Item_TalentChoice ItemTalentChoice;
    private void InitComponent()
    {
        if (bInit)
            return;

        bInit = true;
        itemTalentSkill = transform.FindChild("SureTalent").GetComponent<Item_TalentSkill>();
        ItemTalentChoice = transform.FindChild("TalentChose").GetComponent<Item_TalentChoice>();

        objUpEffect = itemTalentSkill.transform.FindChild("effect").gameObject;
    }

    public void SetData(PetTalentAddInfo talentInfo,int pStar,int pQua,int havePoint)
    {
        InitComponent();

        curShowType = 2;
        objUpEffect.SetActive(false);
        curTalentID = talentInfo.TalentID;
        itemTalentSkill.ShowData(talentInfo,pStar,pQua,havePoint);
        ItemTalentChoice.Hide();
    }

    public void SetData(PetTalentInfo pTIA, PetTalentInfo pTIB,bool CanChoice,int strNeed)
    {
        InitComponent();

        curShowType = 1;
        objUpEffect.SetActive(false);
        // Clearing the ID and setting type 1 keep ShowUpEffect from firing while the choice view
        // is shown.
        curTalentID = 0;
        ItemTalentChoice.SetData(pTIA,pTIB, CanChoice,strNeed);
        itemTalentSkill.Hide();
    }

}
