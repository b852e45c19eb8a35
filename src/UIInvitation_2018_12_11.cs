/*
 * Drives the invitation panel: the player's own invite code, the bound referrer code or an input
 * field when none is bound, and four reward tiers. Its data sits in three static server messages
 * (info, bind result, reward list) that outlive any panel instance, and ClearMsg drops them. Show
 * takes the invite count from the info message into Number, then fills each tier with a state from
 * GetLmsgState. FixedUpdate polls two static flags, one to rebuild through Show and one to apply a
 * bind result. CheckRedTip and CanGot are static, so the red dot can be computed without the
 * panel.
 */
using UnityEngine;

public class UIInvitation_2018_12_11 : MonoBehaviour
{
    public bool bInit = false;

    /// <summary>
    /// Filled by Init from children ItemReward_0..3; being static, it holds the rows of the panel
    /// that initialized last.
    /// </summary>
    public static Item_InviteReward[] item_InviteRewards = new Item_InviteReward[4];

    public static bool RedTip = false;

    UILabel myCode;
    UILabel myFriends;
    GameObject objInput;

    UILabel Lab_Input;

    UILabel Lab_BtnUse;

    /// <summary>
    /// Null means the message has not arrived; Show, GetLmsgState and CanGot then fall back to
    /// defaults.
    /// </summary>
    public static MSGS2C_INVITECODE_INFO infoMsg = null;
    public static MSGS2C_INVITECODE_BINDRESULT rMsg = null;
    public static MSGS2C_INVITECODE_REWARDLIST LMsg = null;

    /// <summary>
    /// Polled in FixedUpdate and reset before handling, so one set produces one refresh.
    /// </summary>
    public static bool IsRefreshUI = false;
    public static bool IsBangDing = false;

    /// <summary>
    /// 我邀请的人数
    /// </summary>
    public static int Number = 0;

    public static void ClearMsg()
    {
        infoMsg = null;
        rMsg = null;
        LMsg = null;
    }

    void Init()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;

        myCode = transform.FindChild("My_Code").GetComponent<UILabel>();

        myFriends = transform.FindChild("Other_Code/My_Friend").GetComponent<UILabel>();

        objInput = transform.FindChild("Other_Code/Input").gameObject;

        Lab_Input = objInput.transform.FindChild("Lab_Input").GetComponent<UILabel>();


        Lab_BtnUse = transform.FindChild("Btn_Use/Lab").GetComponent<UILabel>();


        for (int i = 0; i < 4;i++)
        {

            item_InviteRewards[i] = transform.FindChild("Panel_Reward/drag/ItemReward_" + i).GetComponent<Item_InviteReward>();

        }

       

    }
    /// <summary>
    /// 界面展示
    /// </summary>
    public void Show()
    {
        Init();


        if(infoMsg != null)
        {

            // mycode is written only here, so without infoMsg the code label keeps the earlier
            // value, or null at first.
            mycode = infoMsg.szSelfInviteCode;
         
            Number = infoMsg.num;

            // A non-empty bound code means a referrer is already set, so the input is hidden and
            // the code is shown instead.
            if (!string.IsNullOrEmpty(infoMsg.szBindInviteCode))
            {

                objInput.SetActive(false);

                addcode = infoMsg.szBindInviteCode;

                myFriends.text = addcode;

                Lab_BtnUse.text = UnitySingleton<DataManager>.Instance.GetString(560008);
            }
            else
            {
                myFriends.text = string.Empty;
                objInput.SetActive(true);
                Lab_BtnUse.text = UnitySingleton<DataManager>.Instance.GetString(560004);
            }

        }
        else
        {

            myFriends.text = string.Empty;
            objInput.SetActive(true);

            Lab_BtnUse.text = UnitySingleton<DataManager>.Instance.GetString(560004);

            Number = 0;
        }
        


        // Each tier uses its threshold as both ID and required count. With Number 4, tiers 1 and 3
        // read their state from the list and tiers 5 and 10 get -1.
        item_InviteRewards[0].SetData(1, 1, Number, 700069, 2, GetLmsgState(1));
        item_InviteRewards[1].SetData(3, 3, Number, 700069, 4, GetLmsgState(3));
        item_InviteRewards[2].SetData(5, 5, Number, 700069, 8, GetLmsgState(5));
        item_InviteRewards[3].SetData(10, 10, Number, 700069, 10, GetLmsgState(10));

        myCode.text = mycode;
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// 获奖状态，-1没满足要求，0可领取，1已领取
    /// </summary>
    public static sbyte GetLmsgState(int id)
    {
        // A reached tier with no list, or with no entry for its id, counts as claimable. E.g.
        // Number 3 and an entry seqid 3 with state 1 gives 1, while id 5 gives -1.
        if (Number >= id)
        {
            if (LMsg != null)
            {
                for (int i = 0; i < LMsg.num; i++)
                {
                    if (LMsg.data[i].seqid == id)
                    {
                        if (LMsg.data[i].state == 1)
                        {
                            return 1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }

                return 0;
            }
            else
            {
                return 0;
            }

        }
        else
        {
            return -1;
        }

        

    }


    /// <summary>
    /// 输入邀请码发送
    /// </summary>
    public void _SendMsg()
    {
        Init();
     
        // An empty input shows a tip and sends nothing.
        if (string.IsNullOrEmpty(Lab_Input.text))
        {
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(560013));
            return;
        }

        MSGC2S_INVITECODE_BIND msg = new MSGC2S_INVITECODE_BIND();
        msg.invitecode = Lab_Input.text;

        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
    }
    /// <summary>
    /// 复制到剪切板
    /// </summary>
    public void CopyText()
    {
        SDKManager.Copythat(myCode.text);
    }

    public void ShowHelp()
    {
        UnitySingleton<UIManager>.Instance.ShowHelp(11100210, 100242, NGUIText.Alignment.Left);
    }
    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
    string mycode;
    string addcode;
    void FixedUpdate()
    {
        if(IsRefreshUI)
        {
            IsRefreshUI = false;
            Show();
        }

        if(IsBangDing)
        {
            IsBangDing = false;

            // A non-null bound code also goes into infoMsg, so a later Show keeps the bound view
            // rather than reopening the input.
            if(rMsg != null)
            {

               if(rMsg.szBindInviteCode != null)
               {
                    objInput.SetActive(false);

                    addcode = rMsg.szBindInviteCode;

                    myFriends.text = addcode;

                    if(infoMsg != null)
                    {
                        infoMsg.szBindInviteCode = addcode;
                    }
                   

                    Lab_BtnUse.text = UnitySingleton<DataManager>.Instance.GetString(560008);
               }
               
            }
        }


    }

    /// <summary>
    /// 检查红点
    /// </summary>
    public static bool CheckRedTip()
    {
        // Without a main player the red dot is off. Either way the result is stored in RedTip as
        // well as returned.
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer != null)
        {
            if (CanGot(1, Number) || CanGot(3, Number) || CanGot(5, Number) || CanGot(10, Number))
            {
                return RedTip = true;
            }

        }

        return RedTip = false;

    }

    public static bool CanGot(int id, int Num)
    {
        if (infoMsg != null)
        {
            // The passed count is replaced by infoMsg.num whenever the info message exists.
            Num = infoMsg.num;
        }

        if (LMsg != null &&  LMsg.num > 0)
        {
            for (int i = 0; i < LMsg.num; i++)
            {
                // A claimed entry for this tier returns false. Otherwise the threshold decides;
                // e.g. Num 5, id 3, entry state 0 gives true.
                if (LMsg.data[i].seqid == id)
                {
                    if (LMsg.data[i].state == 1)
                    {
                        return false;
                    }

                    break;
                }
            }

            if (Num >= id)
            {
                return true;
            }

        }
        else
        {
            if (Num >= 1)
            {
                return true;
            }

        }

        return false;
    }

    public void OnClick_(string name)
    {
        switch (name)
        {
            case "Btn_Invite":
                // Only Btn_Invite acts: it shares with the player's display name and sets
                // UIShare.type to 1. The other names do nothing.
                SDKManager.sdk.FBShare(UnitySingleton<PlayerManager>.Instance.MainPlayer.DisName);
                UIShare.type = 1;

                break;
            case "Btn_FBInvite":
                break;
            case "Btn_LineInvite":
                break;
            default:
                break;
        }


    }

}
