/*
 * Shows one owned rune in the decompose list, with a check mark for its selection. The selection
 * state lives in UITotemDecompose's static list. OnClick toggles the rune ID in and out of that
 * list, and _UpdateTheCheck reads it again so the mark matches after changes made elsewhere.
 * ShowEffect replays the glow for selected runes, and Hide clears the ID so clicks on the hidden
 * item are ignored.
 */
using System;
using UnityEngine;

public class Item_Totem_D : MonoBehaviour {

    bool bInit = false;
    bool IsSelect = false;
    int curRuneID = 0;
    UILabel labPro;
    UILabel labName;
    UISprite sprIcon;
    GameObject objEffect;
    GameObject objIsCheck;
    void InitComponent()
    {
        if (bInit)
            return;

        bInit = true;
        labName = transform.FindChild("LabName").GetComponent<UILabel>();
        labPro = transform.FindChild("LabPro").GetComponent<UILabel>();
        sprIcon = transform.FindChild("SprIcon").GetComponent<UISprite>();
        objIsCheck = transform.FindChild("ObjCheck").gameObject;
        objEffect = transform.FindChild("bao_glow").gameObject;
    }
    public void SetData(MyTotemRuneInfo mtri)
    {
        gameObject.SetActive(true);
        InitComponent();
        objEffect.SetActive(false);
        // The owned rune's ID serves as the list key, while TotemRuneIndex selects the config
        // entry.
        curRuneID = mtri.TotemRuneID;
        IsSelect = false;
        TotemRuneInfo trInfo = UnitySingleton<DataManager>.Instance.GetTotemRuneByIndex(mtri.TotemRuneIndex);
        labName.text = trInfo.GetName() + "LV." + mtri.TotemRuneLevel;
        sprIcon.spriteName = trInfo.iconName;

        RuneLevelInfo rlInfo = trInfo.GetRuneLevelInfo(mtri.TotemRuneLevel);
       // The label is cleared first, so a level with no data shows no properties left from an
       // earlier rune.
       labPro.text = string.Empty;
       if(rlInfo == null)
            return;
        string strPro = string.Empty;
        for (int i = 0; i < rlInfo.proList.Count; i++)
        {
            if (!string.IsNullOrEmpty(strPro))
                strPro += "\n";
           strPro += UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(rlInfo.proList[i].Type, rlInfo.proList[i].Value);
        }
        labPro.text = strPro;
        _UpdateTheCheck();
    }
    public void ShowEffect()
    {
        if (curRuneID > 0 && UITotemDecompose.RuneIsInList(curRuneID))
        {
            // The glow object is switched off and on again, so it is re-enabled on each call even
            // when it is already active.
            objEffect.SetActive(false);
            objEffect.SetActive(true);
        }
    }
    public void _UpdateTheCheck()
    {
        // objIsCheck is unset until InitComponent has run, so earlier calls return without
        // touching it.
        if (!bInit)
            return;
        IsSelect = UITotemDecompose.RuneIsInList(curRuneID);
        objIsCheck.SetActive(IsSelect);
    }
    public void OnClick()
    {
        // An ID of 0 marks a hidden or unset item, so its clicks are ignored.
        if(curRuneID<=0)
            return;
        if (!UITotemDecompose.RuneIsInList(curRuneID))
        {
            UITotemDecompose.AddRuneInList(curRuneID);
            IsSelect = true;
        }
        else
        {
            UITotemDecompose.DelRuneUpList(curRuneID);
            IsSelect = false;
        }
       objIsCheck.SetActive(IsSelect);
    }
    public void Hide()
    {
        curRuneID = 0;
        IsSelect = false;
        gameObject.SetActive(false);
    }
}
