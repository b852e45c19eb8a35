/*
 * Fills one suit-bonus row: a localized count line built from scil.Count, then each bonus in
 * scil.proList formatted on its own line. Both labels turn green once the owned count reaches
 * scil.Count and grey below it. Child labels are looked up once, lazily, on the first SetData.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;


public class Item_SuitPro : MonoBehaviour {
    bool bInit = false;

    UILabel labPro;
    UILabel labSuitCount;

    void InitComponent() {
        if (bInit) {
            return;
        }
        bInit = true;
        labSuitCount = transform.FindChild("Label_Num").GetComponent<UILabel>();
        labPro = transform.FindChild("Label_Pro").GetComponent<UILabel>();
    }

    public void SetData(SuitCollectInfoList scil, int ThisSuitCount) {
        InitComponent();
        labSuitCount.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(501756),scil.Count);
        string proStr = string.Empty;
        for (int i = 0; i < scil.proList.Count; ++i) {
            if (!string.IsNullOrEmpty(proStr)) {
                proStr += "\n";
            }
            proStr += UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(scil.proList[i].Type, scil.proList[i].Value);
        }
        labPro.text = proStr;
        // For example, owning 3 of a 4-piece suit gives grey, and owning 4 or more gives green.
        labPro.color = ThisSuitCount < scil.Count ? Color.grey : Color.green;
        labSuitCount.color = ThisSuitCount < scil.Count ? Color.grey : Color.green;
        gameObject.SetActive(true);
    }

    public void Hide() {
        gameObject.SetActive(false);
    }
}
