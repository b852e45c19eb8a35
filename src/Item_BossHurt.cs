/*
 * Fills one row of a damage ranking with a name, a damage number and a bar whose fill shows that
 * damage as a share of a maximum, and tints the row yellow when it belongs to the main player. One
 * SetData overload computes the fill from a score and a maximum, and the other takes a fill the
 * caller has already computed. A zero score sends the row through ShowEmpty. Child widgets are
 * looked up lazily, so any public method can be called first.
 */
using UnityEngine;

public class Item_BossHurt : MonoBehaviour 
{
    //----------control
    UILabel labHurt = null;
    UILabel labRank = null;
    UILabel labName = null;
    UISprite sprValue = null;
    //--------------process
    bool bInit = false;

    /// <summary>
    /// Looks up the four child widgets once, and the bInit guard reduces later calls to a flag
    /// check. Every public method calls this first because the fields stay null until it runs.
    /// </summary>
    void InitComponent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;

        labName = transform.FindChild("Label_Name").GetComponent<UILabel>();
        labHurt = transform.FindChild("Label_Hurt").GetComponent<UILabel>();
        sprValue = transform.FindChild("SprHurt").GetComponent<UISprite>();
        labRank = transform.FindChild("Label").GetComponent<UILabel>();
    }

    //---------method
    public void ShowEmpty()
    {
        InitComponent();
        labName.text = string.Empty;
		labHurt.text = string.Empty;
		sprValue.fillAmount = 0f;
        labRank.gameObject.SetActive(false);
    }

    public void SetData(MyTradeBossInfo tbInfo,int maxScore)
    {
        InitComponent();
        if (tbInfo.rolescore == 0)//set 0 clear state
        {
            if (LOG.LogError)
            {
                Debug.LogError(tbInfo.rolename + " score 0");
            }
            ShowEmpty();
            return;
        }
        labName.text = tbInfo.rolename;
        labHurt.text = tbInfo.rolescore + string.Empty;
        // The rank label copies the name colour, so the main player's row shows yellow in both
        // labels.
        labName.color = tbInfo.roleID != UnitySingleton<PlayerManager>.Instance.MainPlayerID ? Color.white : Color.yellow;
        labRank.color = labName.color;
        // Fill is score over maxScore as a float, so 300 of 1200 gives 0.25. The 1f factor keeps
        // integer division from rounding that to 0. The caller must pass a nonzero maxScore.
        sprValue.fillAmount = 1f * tbInfo.rolescore / maxScore;
        labRank.gameObject.SetActive(true);
    }

    /// <summary>
    /// Takes a fill ratio the caller has already computed (UIBossHurt divides by the first entry's
    /// damage) and resolves the name from the player ID.
    /// </summary>
    public void SetData(uint pID, int hurt,float sliValue)
    {
        InitComponent();
        labName.text = UnitySingleton<DataManager>.Instance.GetPlayerNameInWorldBoss(pID);
        labHurt.text = hurt + string.Empty;
        labName.color = pID != UnitySingleton<PlayerManager>.Instance.MainPlayerID ? Color.white : Color.yellow;
        labRank.color = labName.color;
        sprValue.fillAmount = sliValue;
        labRank.gameObject.SetActive(true);
    }
}
