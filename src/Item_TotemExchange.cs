/*
 * Shows one entry of a rune exchange list and sends the exchange request for it. SetData finds the
 * child widgets once, then fills the price, required layer, icon, name and level-1 properties from
 * DataManager, and ends by calling RefreshMe. RefreshMe colors the price against the player's
 * current sigil currency. TryToBuy checks the layer requirement against
 * MainPlayer.m_ThousandOverLayer and then the currency before it serializes MSGC2S_RUNE_EXCHANGE
 * with the rune index. Hide zeroes the index and the price, so RefreshMe stops recoloring until
 * SetData runs again.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using UnityEngine;

public class Item_TotemExchange : MonoBehaviour
{
    
    /// <summary>
    /// bInit makes InitComponent run its FindChild lookups only once per instance.
    /// </summary>
    bool bInit=false;
    /// <summary>
    /// Holds teInfo.Index; a value of 0 means no entry is shown, and then RefreshMe does nothing.
    /// </summary>
    int curRuneID = 0;
    int NeedLayer = 0;
    UILabel labPro;
    UILabel labNeed;
    UISprite sprIcon;
    UILabel labPrice;
    int ExchangePrice = 0;
    UILabel labNameLv;

    void InitComponent()
    {
        if (bInit)
            return;

        bInit = true;
        labNameLv = transform.FindChild("Label_Name").GetComponent<UILabel>();
        labPro = transform.FindChild("Label_Pro").GetComponent<UILabel>();
        labNeed = transform.FindChild("Label_Need").GetComponent<UILabel>();
        sprIcon = transform.FindChild("sprIcon").GetComponent<UISprite>();
        labPrice = transform.FindChild("Btn_Exchange/LabPrice").GetComponent<UILabel>();
    }
    public void SetData(TotemExchange teInfo)
    {
        InitComponent();
        gameObject.SetActive(true);
        ExchangePrice = teInfo.Price;
        labPrice.text = ExchangePrice.ToString();
        // An OpenLayer of 0 clears the label; any other value is formatted into string 501566.
        labNeed.text = teInfo.OpenLayer != 0 ? string.Format(UnitySingleton<DataManager>.Instance.GetString(501566), teInfo.OpenLayer) : string.Empty;
        NeedLayer = teInfo.OpenLayer;
        // Red when the required layer is above the player's m_ThousandOverLayer, e.g. OpenLayer 30
        // with the player at 25; an equal value shows green.
        labNeed.color = NeedLayer > UnitySingleton<PlayerManager>.Instance.MainPlayer.m_ThousandOverLayer ? Color.red : Color.green;
        curRuneID = teInfo.Index;
        TotemRuneInfo trInfo = UnitySingleton<DataManager>.Instance.GetTotemRuneByIndex(curRuneID);
        if (trInfo != null)
        {
            sprIcon.spriteName = trInfo.iconName;
            // The exchange list shows level 1, so the name suffix and the properties both use
            // level-1 data.
            labNameLv.text = trInfo.GetName() + "LV.1";
            RuneLevelInfo rlInfo = trInfo.GetRuneLevelInfo(1);
            if (rlInfo != null)
            {
                string strPro = string.Empty;
                for (int i = 0; i < rlInfo.proList.Count; i++)
                {
                    // A newline goes only between entries, so two properties give "A\nB" with no
                    // trailing newline.
                    if (!string.IsNullOrEmpty(strPro))
                        strPro += "\n";
                    strPro += UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(rlInfo.proList[i].Type, rlInfo.proList[i].Value);
                }
                labPro.text = strPro;
            }

        }
        RefreshMe();
    }
    public void RefreshMe()
    {
        if (curRuneID > 0 )
        {
            uint mon = GameCurrency.GetCurrency(EMoneyList.EML_SIGIL);
            // Red when the held currency is below the price, e.g. 40 held against a price of 50.
            labPrice.color = mon < ExchangePrice ? Color.red : Color.white;
        }
    }

    public void TryToBuy()
    {
        // Same test as the label color; if it fails, the tip is shown and nothing is sent.
        if (NeedLayer > UnitySingleton<PlayerManager>.Instance.MainPlayer.m_ThousandOverLayer)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, string.Format(UnitySingleton<DataManager>.Instance.GetString(501566), NeedLayer));
            return;
        }
        uint mon = GameCurrency.GetCurrency(EMoneyList.EML_SIGIL);
        // Holding exactly the price is enough; below it, tip 170038 is shown instead of a request.
        if (mon >= ExchangePrice)
        {
            MSGC2S_RUNE_EXCHANGE req = new MSGC2S_RUNE_EXCHANGE();
            req.nIndex = curRuneID;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(req));
        }
        else
        {
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(170038));
        }
    }
    public void Hide()
    {
        curRuneID = 0;
        ExchangePrice = 0;
        gameObject.SetActive(false);
    }
}
