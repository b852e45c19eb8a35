/*
 * Runs a window for picking how many units to retrieve and paying for them. ShowBackInfo stores
 * the counts and prices in static fields, and Show then reads them, so ShowBackInfo must run
 * first. The slider and the plus and minus buttons keep the chosen amount, the slider position,
 * the number label and the total cost in step. SendBackMsg checks the player's balance, may ask
 * for confirmation, and then sends a retrieve request.
 */
using Client;
using UnityEngine;
using UnityEngine.UI;

public class UISendBackSlider : UIWindow
{
    /// <summary>
    /// These statics outlive the window instance and keep their values until the next ShowBackInfo
    /// call.
    /// </summary>
    private static int VipNum = 0;
    private static int BackType = 0;
    private static int VipPrice = 0;
    private static int NormalNum = 0;
    private static int BackDateID = 0;
    private static int NormalGemPrice = 0;
    private static int NormalGoldPrice = 0;
    private static string BackName = string.Empty;
    private UILabel labNum;
    private UILabel labName;
    private UILabel labCost;
    private UISlider sliNum;
    private bool bInit;
    /// <summary>
    /// After Show, the amount stays between BackMinDisNum (always 1) and BackMaxNum (normal plus
    /// vip count).
    /// </summary>
    private int BackMinDisNum;
    private int BackMaxNum;
    private int BackDisNum;
    /// <summary>
    /// Set by ShowCostLab and compared with the player's balance in SendBackMsg.
    /// </summary>
    private int allCost;
    /// <summary>
    /// Once this setting is stored as 1, the gem confirmation prompt is skipped.
    /// </summary>
    private const string Key_GT = "bSendBackSlider";

    /// <summary>
    /// Only stores data and touches no UI, so it can run before the window has been initialised.
    /// </summary>
    public static void ShowBackInfo(string strName, int btype, int nNum, int vNum, int nGemPrice, int nGoldPrice, int nVipPrice, int nBackDateID)
    {
        BackName = strName;
        BackType = btype;
        NormalNum = nNum;
        VipNum = vNum;
        NormalGemPrice = nGemPrice;
        NormalGoldPrice = nGoldPrice;
        VipPrice = nVipPrice;
        BackDateID = nBackDateID;
    }

    private void Init()
    {
        // Child lookups happen once per instance and are reused on every later Show.
        if (this.bInit)
        {
            return;
        }
        this.bInit = true;
        this.labName = base.transform.FindChild("Lab_Name").GetComponent<UILabel>();
        this.labNum = base.transform.FindChild("Slider/Thumb/LabNum").GetComponent<UILabel>();
        this.labCost = base.transform.FindChild("Lab_Cost").GetComponent<UILabel>();
        this.sliNum = base.transform.FindChild("Slider").GetComponent<UISlider>();
    }

    public override void Show()
    {
        this.Init();
        this.BackMaxNum = NormalNum + VipNum;
        this.BackMinDisNum = 1;
        // Starts at the normal count, or the vip count if there are no normal units. For example,
        // normal 3 and vip 2 give a max of 5, a start of 3 and a slider value of 0.6. If both are
        // zero, the window hides before dividing by a zero max.
        this.BackDisNum = (NormalNum == 0) ? VipNum : NormalNum;
        if (this.BackDisNum == 0)
        {
            this.Hide();
            return;
        }
        this.labNum.text = this.BackDisNum.ToString();
        this.sliNum.value = this.BackDisNum * 1f / this.BackMaxNum;
        this.labName.text = (VipNum == 0) ? (BackName + string.Format(UnitySingleton<DataManager>.Instance.GetString(531455), NormalNum)) : (BackName + string.Format(UnitySingleton<DataManager>.Instance.GetString(531456), NormalNum, VipNum));
        this.ShowCostLab();
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    private void ShowCostLab()
    {
        if (BackType == 1)
        {
            // Gem pricing charges the first NormalNum units at NormalGemPrice and the rest at
            // VipPrice. For example, normal 3, gem price 10, vip price 20 and an amount of 5 give
            // 3*10 + 2*20 = 70.
            if (this.BackDisNum <= NormalNum)
            {
                this.allCost = this.BackDisNum * NormalGemPrice;
            }
            else
            {
                this.allCost = (NormalNum * NormalGemPrice) + ((this.BackDisNum - NormalNum) * VipPrice);
            }
        }
        else
        {
            // Gold pricing is a flat rate per unit and ignores VipPrice.
            this.allCost = this.BackDisNum * NormalGoldPrice;
        }
        this.labCost.text = (BackType != 1) ? string.Format(UnitySingleton<DataManager>.Instance.GetString(531457), this.allCost, NormalGoldPrice) : ((VipNum == 0) ? string.Format(UnitySingleton<DataManager>.Instance.GetString(531459), this.allCost, NormalGemPrice) : string.Format(UnitySingleton<DataManager>.Instance.GetString(531458), this.allCost, NormalGemPrice, VipPrice));
    }

    public void OnMySliderValueChange()
    {
        float sliderValue = this.sliNum.value;
        // Rounds to the nearest whole amount. With a max of 5, a value of 0.55 gives 2.75+0.5 =
        // 3.25, which becomes 3. A result of 0 is raised to 1, but the slider itself is not moved
        // back.
        int backDisNum = (int) ((sliderValue * this.BackMaxNum) + 0.5);
        if (backDisNum == this.BackDisNum)
        {
            return;
        }
        if (backDisNum < this.BackMinDisNum)
        {
            backDisNum = this.BackMinDisNum;
        }
        this.labNum.text = backDisNum.ToString();
        this.BackDisNum = backDisNum;
        this.ShowCostLab();
    }

    public void AddOne()
    {
        int backDisNum = this.BackDisNum + 1;
        // When the amount is already at the limit, the method returns early and nothing is
        // redrawn.
        if (backDisNum > this.BackMaxNum)
        {
            backDisNum = this.BackMaxNum;
        }
        if (backDisNum == this.BackDisNum)
        {
            return;
        }
        this.labNum.text = backDisNum.ToString();
        this.BackDisNum = backDisNum;
        this.sliNum.value = this.BackDisNum * 1f / this.BackMaxNum;
        this.ShowCostLab();
    }

    public void SubOne()
    {
        int backDisNum = this.BackDisNum - 1;
        if (backDisNum < this.BackMinDisNum)
        {
            backDisNum = this.BackMinDisNum;
        }
        if (backDisNum == this.BackDisNum)
        {
            return;
        }
        this.labNum.text = backDisNum.ToString();
        this.BackDisNum = backDisNum;
        this.sliNum.value = this.BackDisNum * 1f / this.BackMaxNum;
        this.ShowCostLab();
    }

    private void _SendGetBack()
    {
        MSGC2S_RETRIEVE_GETREWARD msg = new MSGC2S_RETRIEVE_GETREWARD {
            seqid = BackDateID
        };
        // Gem pricing (BackType 1) is sent as request type 2, and every other type is sent as 1.
        if (BackType == 1)
        {
            msg.type = 2;
        }
        else
        {
            msg.type = 1;
        }
        // The request carries only the amount, not the computed cost.
        msg.count = this.BackDisNum;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
    }

    /// <summary>
    /// Called by the confirmation tip. It acts only on OK for this message type, and a ticked box
    /// stores the skip setting.
    /// </summary>
    private void OnMessageEvent(MessageDisposType messageType, bool bCheck, EBtnType Event)
    {
        if (Event == EBtnType.OK)
        {
            if (messageType == MessageDisposType.BackSlider)
            {
                if (bCheck)
                {
                    LocalSetting.SetOnlineSetting(Key_GT, 1);
                }
                this._SendGetBack();
            }
        }
    }

    public void SendBackMsg()
    {
        if (BackType != 1)
        {
            // Gold retrieval needs no confirmation and sends at once when the player has enough
            // gold.
            if (GameCurrency.Gold < this.allCost)
            {
                UnitySingleton<UIManager>.Instance.ShowNoGoodTip(GameCurrency.GetCurrencyGoodsIndex((int)EMoneyList.EML_GOLD), 0, null);
            }
            else
            {
                this._SendGetBack();
            }
        }
        else if ((GameCurrency.Coupons < this.allCost) && (GameCurrency.Gem < this.allCost))
        {
            // The player counts as short only when both coupons and gems are below the cost.
            UnitySingleton<UIManager>.Instance.ShowNoGoodTip(GameCurrency.GetCurrencyGoodsIndex((int)EMoneyList.EML_GEM), 0, null);
        }
        else if (LocalSetting.GetOnlineSetting(Key_GT) > 0)
        {
            this._SendGetBack();
        }
        else
        {
            // Sending is deferred to OnMessageEvent after the player confirms.
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.TipCanel, string.Format(UnitySingleton<DataManager>.Instance.GetString(530524), this.allCost), MessageDisposType.BackSlider, new OnMessageEvent(this.OnMessageEvent), null);
        }
    }
}
