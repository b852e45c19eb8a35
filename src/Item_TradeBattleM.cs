/*
 * Fills one row of a battle results list: the first SetData call looks up five child labels by
 * name, then each call writes rank, name with knight value, kills, deaths and assists and shows
 * the row, and Hide turns it off.
 */
using UnityEngine;

public class Item_TradeBattleM : MonoBehaviour
{

    bool bInit = false;
    UILabel labZG;
    UILabel labRank;
    UILabel labName;
    UILabel labKill;
    UILabel labDeath;

    void InitComponent()
    {
        // The lookups run only once, so later SetData calls reuse the cached labels.
        if (bInit) return;
        bInit = true;
        labRank = transform.FindChild("Lab_Rank").GetComponent<UILabel>();
        labName = transform.FindChild("Lab_Name").GetComponent<UILabel>();
        labKill = transform.FindChild("Lab_Kill").GetComponent<UILabel>();
        labDeath = transform.FindChild("Lab_Dead").GetComponent<UILabel>();
        // labZG is the label under Lab_Assist and receives the assists count.
        labZG = transform.FindChild("Lab_Assist").GetComponent<UILabel>();
    }

    public void SetData(TradeBattleMInfo tbm)
    {
        InitComponent();
        labRank.text = tbm.rank.ToString();
        labName.text = UnitySingleton<DataManager>.Instance.GetPlayerNameWithKnigt(tbm.szName, (int)tbm.knight);
        labKill.text = tbm.kills.ToString();
        labDeath.text = tbm.dies.ToString();
        labZG.text = tbm.assists.ToString();
        // The row is made visible only after all labels are filled.
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
}
