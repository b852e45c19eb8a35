/*
 * Fills one property row with the property's name, its current value or range, and an optional
 * highlighted increase, then shows the row.
 */
using UnityEngine;


public class Item_UpgradeAdd : MonoBehaviour {
    bool bInit = false;

    UILabel labProName;
    UILabel labProAddInfo;

    void InitComponent() {
        if (bInit) {
            return;
        }
        bInit = true;
        labProName = transform.FindChild("LabPName").GetComponent<UILabel>();
        labProAddInfo = transform.FindChild("LabPValue").GetComponent<UILabel>();
    }

    public void SetData(int proIndex, int nowValue, int nowValue2, int upValue) {
        InitComponent();
        labProName.text = UnitySingleton<DataManager>.Instance.GetAddtionProName(proIndex)+": ";
        labProAddInfo.text = nowValue.ToString();
        // A second value above zero turns the text into a range: 10, 15 and an increase of 3 give
        // "10-15  +3".
        if(nowValue2>0){
            labProAddInfo.text += "-"+ nowValue2.ToString();
        }
        if (upValue>0) {
            labProAddInfo.text+=("  [96ff00]+" + upValue.ToString() + "[-]");

        }
        // Places the value label just after the name's printed width, so it follows names of any
        // length.
        labProAddInfo.transform.localPosition = labProName.transform.localPosition+new Vector3(labProName.printedSize.x,0,0);
        gameObject.SetActive(true);
    }

    public void Hide() {
        gameObject.SetActive(false);
    }
}
