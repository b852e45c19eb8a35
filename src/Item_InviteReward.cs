/*
 * Shows one invite-reward tier row. Init caches the child widgets once. SetData fills the reward
 * item, the progress label and the button text from a state, where -1 means the tier is not
 * reached, 0 means claimable and 1 means claimed, then shows the row. Onclick_ acts on the same
 * stored state. It shows a tip for -1 and 1 and sends a claim request carrying the tier ID for 0.
 */
using UnityEngine;

public class Item_InviteReward : MonoBehaviour
{
    /// <summary>
    /// Guards Init so the child lookups happen once. Only SetData calls Init, so Onclick_ relies on
    /// SetData having run first.
    /// </summary>
    private bool bInit = false;
    public GameObject sprRedTip;
    /// <summary>
    /// SetData writes this state and Onclick_ reads it to pick the click action.
    /// </summary>
    public sbyte Is_state = -1;
    private Item_Good item_Good;
    private UILabel Lab_Carry;
    private UILabel Lab_Btn;

    public int Need_Number = 10;

    /// <summary>
    /// Tier identifier, sent as seqid in the claim request.
    /// </summary>
    public int ID;
    

    private int State;

    void Init()
    {
        if(bInit)
        {
            return;
        }
        bInit = true;

        sprRedTip = transform.FindChild("sprRedTip").gameObject;

        item_Good = transform.FindChild("Item_Goods").GetComponent<Item_Good>();

        Lab_Carry = transform.FindChild("Lab_Carry").GetComponent<UILabel>();

        Lab_Btn = transform.FindChild("Btn_Receive/_Lab").GetComponent<UILabel>();

    }

    public void SetData( int id, int Neednumber, int Invitenumber, int goodID, int goodNumber, sbyte state)
    {

        Init();
        ID = id;
        Need_Number = Neednumber;
        item_Good.SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(goodID), goodNumber, false);
        Is_state = state;
        // The format receives Neednumber twice and Invitenumber once; e.g. need 3 with 1 invited
        // fills the placeholders with 3, 1, 3.
        Lab_Carry.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(560009), Neednumber, Invitenumber, Neednumber);
        switch (Is_state)
        {
            case -1:
                Lab_Btn.text = UnitySingleton<DataManager>.Instance.GetString(532008);
                break;
            case 0:
                Lab_Btn.text = UnitySingleton<DataManager>.Instance.GetString(100223);
                break;
            case 1:
                Lab_Btn.text = UnitySingleton<DataManager>.Instance.GetString(900376);
                break;
            // A state outside -1..1 leaves the button blank, and in Onclick_ the click then does
            // nothing.
            default:
                Lab_Btn.text = string.Empty;
                break;

        }
        // The red dot shows only while the reward is claimable.
        sprRedTip.SetActive(state == 0);
        this.gameObject.SetActive(true);
    }


    public void Onclick_()
    {

        
        switch (Is_state)
        {
            case -1:
                UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(560010));
                break;
            case 0:
                // The stored state is not changed here, so the row stays at 0 until SetData runs
                // again.
                MSGC2S_INVITECODE_GETREWARD msg = new MSGC2S_INVITECODE_GETREWARD();
                msg.seqid = ID;
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
                break;
            case 1:
                UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(900377));
                break;
            default:
                break;
        }

    }

    public void Hide()
    {
        this.gameObject.SetActive(false);

    }


}
