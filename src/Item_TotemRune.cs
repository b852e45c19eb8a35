/*
 * Draws one rune slot of the player's totem panel in one of three states: locked, empty, or filled
 * with a rune and its level. SetData stores the slot position and rune ID and then picks the
 * state; the locked state overwrites CurRuneID with -1. A click writes the slot position into
 * UIMyTotem's static CurSelectPos and sets RefreshSelectPos for the panel to act on. ShowEffect
 * plays the glow only on the slot whose stored rune ID matches.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using UnityEngine;

public class Item_TotemRune : MonoBehaviour
{
    int CurRuneID;
    int runePos;
    UISprite sprIcon;
    UILabel labNameLv;
    GameObject objRed;
    bool bInit = false;
    GameObject objLock;
    ParticleSystem objEffect;
    void InitComopnent()
    {
        if (bInit)
            return;
        bInit = true;

        objLock = transform.FindChild("sprLock").gameObject;
        sprIcon = transform.FindChild("sprIcon").GetComponent<UISprite>();
        labNameLv = transform.FindChild("LabInfo").GetComponent<UILabel>();
        objRed = transform.FindChild("RedP").gameObject;

        objEffect = transform.FindChild("bao_glow").GetComponent<ParticleSystem>();
    }
    void ShowEmpty()
    {
        objLock.SetActive(false);
        sprIcon.enabled = true;
        // The empty slot uses a fixed placeholder sprite that is narrower and offset differently
        // from a filled slot (width 120 at (1,2,0)).
        sprIcon.spriteName = "Icon_0100";
        sprIcon.width = 68;
        sprIcon.transform.localPosition = new Vector3(3, 2, 0);
        // The red dot for an empty slot follows the static UITotem.TotemEmptyRed.
        objRed.SetActive(UITotem.TotemEmptyRed);
        labNameLv.text = string.Empty;
    }
    //动画特效
    public void ShowEffect(int RuneID)
    {
        // The > 0 test stops locked slots (-1) and empty slots (0) from playing when a matching
        // non-positive ID is passed.
        if (RuneID == CurRuneID && CurRuneID > 0)
        {
            objEffect.Play();
        }
    }
    //显示锁
    void ShowLock(int lockLv)
    {
        CurRuneID = -1;
        objLock.SetActive(true);
        objRed.SetActive(false);
        sprIcon.enabled = false;
        labNameLv.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(103006), lockLv);
    }

    void OnClick()
    {
        // Positions below 1 are treated as slot 1.
        if (runePos <= 0)
            runePos = 1;

        // Clicking the slot that is already selected leaves RefreshSelectPos untouched.
        if (UIMyTotem.CurSelectPos == runePos)
            return;

        UIMyTotem.CurSelectPos = runePos;
        UIMyTotem.RefreshSelectPos = true;
    }

    public int GetCurRuneID()
    {
        return CurRuneID;
    }
    
    public void SetData(int rID, TotemRuneInfo rInfo, int lv, bool isLock, int pos,int LockLv)
    {
        InitComopnent();
        runePos = pos;
        CurRuneID = rID;

        if (isLock)
        {
            ShowLock(LockLv);
            return;
        }
        if (rInfo == null)
        {
            ShowEmpty();
            return;
        }
        sprIcon.enabled = true;
        sprIcon.spriteName = rInfo.iconName;
        sprIcon.width = 120;
        sprIcon.transform.localPosition = new Vector3(1, 2, 0);
        labNameLv.text = rInfo.GetName() + "LV." + lv.ToString();
        objLock.SetActive(false);
        RuneLevelInfo rlInfo = rInfo.GetRuneLevelInfo(lv);
        if(rlInfo == null)
            return;

        uint mon = GameCurrency.GetCurrency(EMoneyList.EML_RUNESS);
        // A nextExp of 0 hides the red dot; otherwise the dot shows when the EML_RUNESS currency
        // covers nextExp, e.g. 500 held against 400 needed.
        if(rlInfo.nextExp == 0)
        {
            objRed.SetActive(false);
        }
        else
        {
            objRed.SetActive(mon >= rlInfo.nextExp);
        }
    }
}
