/*
 * Shows one character slot on the role selection screen and handles its rename and delete actions.
 * SetData fills the name, level and class icon, or shows an empty placeholder for null. It also
 * stores the rename flag and the character id that the other methods read. ReName and DelPlayer
 * pass that id on through static fields. OnMessageEvent sends the delete command once the player
 * confirms.
 */
using UnityEngine;

public class Item_RoleInfo : MonoBehaviour {
    private UILabel labName;
    private UILabel labLvl;
    private int reName;

    private UIGrid btnGrid;
    private GameObject btnReName;
    private UISprite spIcon;
    private UISprite IconLv;

    private GameObject btnDelPlayer;
    private uint charID;
    private bool bInit = false;

    void Init()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;

        labName = transform.FindChild("Lab_name").GetComponent<UILabel>();
        labLvl = transform.FindChild("Lab_Lv").GetComponent<UILabel>();
        spIcon = transform.FindChild("Sp_Icon").GetComponent<UISprite>();
        IconLv = transform.FindChild("IconLv").GetComponent<UISprite>();

        btnReName = transform.FindChild("Btn_ReName").gameObject;
    }

    public void SetData(SelectUserInfo info)
    {
        Init();
        // A null info marks an empty slot; charID is not touched on this path.
        if (info == null)
        {
            labName.text = string.Empty;
            labLvl.text = string.Empty;
            IconLv.spriteName = string.Empty;
            spIcon.spriteName = "weizhi";
            spIcon.width = 90;
            spIcon.height = 90;
            reName = 0;
        }
        else
        {
            labName.text = info.CharName;
            Helper.ShowSupremeLvIcon(info.Level, labLvl,IconLv, new Vector3(110, -40, 0f), new Vector3(132, -40, 0), "Lv.");
            spIcon.spriteName = Occupation.GetIcon(info.Occupation);
            spIcon.width = 95;
            spIcon.height = 95;
            reName = info.reName;
            charID = info.CharID;
        }
    }


    public void UpdateName()
    {
        Init();
        // The button needs both a rename flag of 1 and this slot's id matching the globally
        // selected character.
        btnReName.SetActive(reName == 1 && UICheckRole.curSelectID == charID);
    }

    public void ReName()
    {
        UIReName.checkID = charID;
        UIReName.openType = ReNameType.PlayerName;
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIReName);
    }

    public void DelPlayer()
    {
        UIDelPlayer.playerID = charID;
        UIDelPlayer.playerName = labName.text;
        // DelPlayer sends nothing itself; it only hands over the id and displayed name through
        // static fields and raises bShowDel.
        UICheckRole.bShowDel = true;
    }

    void OnMessageEvent(MessageDisposType messageType, bool bCheck, EBtnType Event)
    {
        if (messageType == MessageDisposType.LoginDelPlayer)
        {
            // Only the OK answer to the LoginDelPlayer message sends the delete command for the
            // stored charID.
            if (Event == EBtnType.OK)
            {
                stLabelDeleteCharSelectUserCmd cmd = new stLabelDeleteCharSelectUserCmd();
                cmd.charid = charID;

                NetManager.Instance.GetGameNet().SendNoCRC(MySerializer.Serialize(cmd));
            }
        }
    }
}
