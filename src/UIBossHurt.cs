/*
 * Shows a boss damage ranking made of five top rows and the player's own damage, each bar scaled
 * against the first entry's damage. A new message arrives in the static hurtInfo. FixedUpdate
 * moves it into worldbossMsg and draws it, so the last message is redrawn on the next Show.
 * ClearAllMsgData drops both. MoveUI toggles the panel with a tween between x 0 and 350 units to
 * the left.
 */
using UnityEngine;

public class UIBossHurt : UIWindow
{
    //---------------control
    UILabel labMyHurt = null;
    UISprite sprMyHurt = null;
    //----------------process
    bool bInit = false;
    bool bOutUI = false;
    Item_BossHurt[] items = new Item_BossHurt[5];
    private UISprite sprBtn;
    private TweenPosition tp;

    #region worldboss
    static MSGS2C_LEADERWAR_HURTINFO worldbossMsg = null;
    /// <summary>
    /// Pending message: this class never assigns a message to it and only consumes it in
    /// UpdateHurtInfo.
    /// </summary>
    public static MSGS2C_LEADERWAR_HURTINFO hurtInfo = null;
    #endregion

    public override void Show()
    {
        base.Show();
        InitComponent();
        _SetWorldBossData(worldbossMsg);
    }

    void ShowEmpty()
    {
        InitComponent();
        for (int j = 0; j < 5; j++)
        {
            items[j].ShowEmpty();
        }

        labMyHurt.text = "0";
        sprMyHurt.fillAmount = 0f;
    }

    void InitComponent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;

        labMyHurt = transform.FindChild("Item_My/Label_Hurt").GetComponent<UILabel>();
        sprMyHurt = transform.FindChild("Item_My/SprHurt").GetComponent<UISprite>();

        for (int i = 0; i < 5; i++)
        {
            items[i] = transform.FindChild("Item_BossHurt" + (i + 1)).GetComponent<Item_BossHurt>();
        }
        sprBtn = transform.FindChild("btn_Move").GetComponent<UISprite>();
        tp = GetComponent<TweenPosition>();

    }

    public static void ClearAllMsgData()
    {
        hurtInfo = null;
        worldbossMsg = null;
    }

    private void _SetWorldBossData(MSGS2C_LEADERWAR_HURTINFO hurtMsg)
    {
        if (hurtMsg != null && hurtMsg.data != null)
        {
            // The first entry's damage sets the full-bar mark, with a floor of 1 so an empty list
            // or zero damage never divides by zero. For example, top damage 5000 and own damage
            // 1250 give a 0.25 fill.
            int maxScore = 1;
            if (hurtMsg.data.Length > 0)
            {
                maxScore = System.Math.Max(1, (int)hurtMsg.data[0].damageoutput_value);
            }
            //top5
            for (int j = 0; j < 5; j++)
            {
                // Rows past the message length are blanked, so a message with fewer than five
                // entries still clears old rows.
                if (j >= hurtMsg.data.Length)
                {
                    items[j].ShowEmpty();
                }
                else
                {
                    items[j].SetData(hurtMsg.data[j].roleid, (int)hurtMsg.data[j].damageoutput_value,
                                                        1f * hurtMsg.data[j].damageoutput_value / maxScore);
                }
            }
            //my
            labMyHurt.text = hurtMsg.self_damageoutput_value.ToString();
            sprMyHurt.fillAmount = 1f * hurtMsg.self_damageoutput_value / maxScore;
        }
        else
        {
            ShowEmpty();
        }
    }

    void UpdateHurtInfo()
    {
        if (hurtInfo != null)
        {
            worldbossMsg = hurtInfo;
            _SetWorldBossData(worldbossMsg);
            // Cleared after drawing so each message is drawn only once.
            hurtInfo = null;
        }
    }

	void FixedUpdate()
	{
        UpdateHurtInfo();
	}
    //------method
    public override void Hide()
    {
        // While MyScriptController.startScript is set, only the GameObject is deactivated and the
        // window's normal Hide is skipped.
        if (MyScriptController.startScript)
        {
            gameObject.SetActive(false);
        }
        else
        {
            base.Hide();
        }
    }
    public void MoveUI()
    {
        // Each tween starts from the current x, so a toggle during a tween continues from where
        // the panel is. The button sprite flips to point the other way.
        if (bOutUI)
        {
            tp.from = new Vector3(transform.localPosition.x, 0, 0);
            tp.to =  new Vector3(0, 0, 0);
            tp.ResetToBeginning();
            tp.enabled = true;
            sprBtn.flip = UIBasicSprite.Flip.Nothing;
            bOutUI = false;
        }
        else
        {
            bOutUI = true;
             sprBtn.flip = UIBasicSprite.Flip.Horizontally;
            tp.from = new Vector3(transform.localPosition.x, 0, 0);
            tp.to =  new Vector3(-350, 0, 0);
            tp.ResetToBeginning();
            tp.enabled = true;
         }
    }
}
