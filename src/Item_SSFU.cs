/*
 * Drives one cell of a grid managed by UISSHeCheng; the cell is empty, locked or holding an
 * SSEquipServer piece. The owner assigns the cell index through IntPos, then calls ShowEmpty,
 * ShowLock or SetGoods. Each of these updates the icon, quality frame, star badge, level label and
 * take-out button together. Clicking an empty, unlocked cell asks UISSHeCheng to open a pick list
 * for this index. PutOut removes the piece through UISSHeCheng.DelUpGood and resets the cell to
 * empty.
 */
using UnityEngine;

public class Item_SSFU : MonoBehaviour { 
    /// <summary>
    /// Cell index passed to UISSHeCheng.ShowPutList when the empty cell is clicked.
    /// </summary>
    private int itemPos;
    public void IntPos(int pos)
    {
        itemPos = pos;
    }
    private bool bInit = false;
    private UILabel labLv;
    private UISprite sprIcon;
    private UISprite sprQuan;
    private UISprite sprStar;
    private GameObject objTip;
    private GameObject objBind;
    private SSEquipServer ssgd;
    private GameObject sprLock;
    private GameObject btnPutOut;
    public int GoodStepLv;
    public int GoodQuality;

    bool isLock = false;
    private void InitComopnent()
    {
        // Child lookups run once. ShowEmpty and ShowLock call this, but SetGoods does not when
        // given a non-null piece, so one of them must run before that.
        if (bInit) return;
        bInit = true;
        objTip = transform.FindChild("Lab_Tip").gameObject;
        sprIcon = transform.FindChild("SprIcon").GetComponent<UISprite>();
        sprQuan = transform.FindChild("sprQuan").GetComponent<UISprite>();
        sprStar = transform.FindChild("SprTL").GetComponent<UISprite>();
        objBind = transform.FindChild("SprBL").gameObject;
        btnPutOut = transform.FindChild("PutEquipOut").gameObject;
        sprLock = transform.FindChild("sprLock").gameObject;
        labLv = transform.FindChild("Lab_left").GetComponent<UILabel>();
    }
    public void ShowEmpty()
    {
        InitComopnent();
        isLock = false;
        sprLock.SetActive(false);
        objTip.SetActive(true);
        sprIcon.enabled = sprQuan.enabled = false;
        sprStar.enabled = false;
        objBind.SetActive(false);
        btnPutOut.SetActive(false);
        // Quality and step level go to zero, so readers of these public fields see no piece in an
        // empty or locked cell.
        GoodQuality = 0;
        GoodStepLv = 0;
        ssgd = null;
        labLv.text = string.Empty;
    }
    public void ShowLock()
    {
        InitComopnent();
        isLock = true;
        objTip.SetActive(false);
        sprLock.SetActive(true);
        sprIcon.enabled = sprQuan.enabled = false;
        sprStar.enabled = false;
        objBind.SetActive(false);
        btnPutOut.SetActive(false);
        GoodQuality = 0;
        GoodStepLv = 0;
        ssgd = null;
        labLv.text = string.Empty;
    }

    public void SetGoods(SSEquipServer good)
    {
        ssgd = good;
        if (ssgd == null)
        {
            ShowEmpty();
            return;
        }
        objTip.SetActive(false);
        GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods((int)ssgd.baseIndex);
        // With no goods entry for baseIndex the method stops here: ssgd stays stored and the tip
        // is hidden, but the icon, label, star and buttons keep their previous state.
        if (gd == null)
        {
            return;
        }
        GoodQuality = gd.Quality;
        GoodStepLv = gd.StepLv;
        sprIcon.enabled = sprQuan.enabled = true;
        SetTLStar(gd.StarLv);
        objBind.SetActive(false);
        btnPutOut.SetActive(true);
        sprIcon.spriteName = gd.IconName;
        // Example: intensifyLevel 3 shows "+3", while 0 or less leaves the label blank.
        if (good.intensifyLevel > 0)
            labLv.text = "+" + good.intensifyLevel.ToString();
        else
            labLv.text = string.Empty;
        Helper.SetGoodQualityName(sprQuan, gd.Quality);
    }
    private void SetTLStar(int star)
    {
        // A star count of 1, 2 or 3 picks a badge sprite, and zero or a negative count hides the
        // badge. MakePixelPerfect then sizes a shown badge to its sprite.
        sprStar.enabled = star > 0;
        switch (star)
        {
            case 1:
                {
                    sprStar.spriteName = "Icon_0206";
                    break;
                }
            case 2:
                {
                    sprStar.spriteName = "Icon_0207";
                    break;
                }
            case 3:
                {
                    sprStar.spriteName = "Icon_0208";
                    break;
                }
        }
        if (star > 0)
            sprStar.MakePixelPerfect();
    }
    public void PutOut()
    {
        if (ssgd != null)
        {
            UISSHeCheng.DelUpGood(ssgd.EquipID);
            ssgd = null;
        }
        // Whichever branch ran above, ssgd is null at this point, so the cell always ends shown as
        // empty.
        if (ssgd == null)
        {
            ShowEmpty();
            return;
        }
    }

    void OnClick()
    {
        // Locked cells ignore clicks, and a click on a filled cell does nothing.
        if (isLock)
            return;
        if (ssgd == null)
        {
            // The candidate list is built by the main player's GetSSEquipFoundryList from
            // UISSHeCheng.UpGoodList and CurrChildSetInfo, and itemPos names the cell to fill.
            UISSHeCheng.ShowPutList(UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSSEquipFoundryList(UISSHeCheng.UpGoodList, UISSHeCheng.CurrChildSetInfo), itemPos);
        }
    }

}
