/*
 * Shows one world-boss reward row: the player's name and damage, or string 100373 with no number
 * when the damage is zero, plus the reward item looked up by rewardID.
 */
using UnityEngine;

public class Item_WorldHurtReward : MonoBehaviour
{
    UILabel labName = null;
    UILabel labHurt = null;
    Item_Good reward = null;

    //------process
    bool bInit = false;

    void InitComponet()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        labHurt = transform.FindChild("Label_Hurt").GetComponent<UILabel>();
        labName = transform.FindChild("Label_Name").GetComponent<UILabel>();
        reward = transform.FindChild("Item_Goods").GetComponent<Item_Good>();
    }

    public void SetData(worldBossResultInfo brInfo,int rewardID)
    {
        InitComponet();
        gameObject.SetActive(true);

        if (brInfo.damageoutput_value == 0)
        {
            labName.text = UnitySingleton<DataManager>.Instance.GetString(100373);
            labHurt.text = string.Empty;
        }
        else if (brInfo.damageoutput_value > 0)
        {
            labName.text = brInfo.szName;
            labHurt.text = brInfo.damageoutput_value + string.Empty;
        }

        // The reward is refreshed whatever the damage value, with a count of 0.
        reward.SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(rewardID), 0, false);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
