/*
 * A ranking row widget caches its labels, rank icon and three highlight backgrounds on first use,
 * then fills them from a ranking record. Ranks 1 to 3 show a fixed icon sprite and the matching
 * background with an empty number label. Other ranks clear the sprite and print the number
 * instead. A null record or rank 0 hides the row.
 */
using UnityEngine;

public class Item_MRTrank : MonoBehaviour
{
    private bool bInit = false;
    UILabel labOcc;
    UILabel labRank;
    UILabel labName;
    UILabel labFight;
    UILabel labScore;
    UISprite iconRank;
    UILabel labServer;
    GameObject[] bg = new GameObject[3];

    void Init()
    {
        if (bInit)
            return;
        bInit = true;
        labRank = transform.FindChild("Lab_Num").GetComponent<UILabel>();
        iconRank = transform.FindChild("Icon_Num").GetComponent<UISprite>();
        labName = transform.FindChild("Lab_Name").GetComponent<UILabel>();
        labOcc = transform.FindChild("Lab_Occ").GetComponent<UILabel>();
        labFight = transform.FindChild("Lab_Fight").GetComponent<UILabel>();
        labServer = transform.FindChild("Lab_Server").GetComponent<UILabel>();
        labScore = transform.FindChild("Lab_Inte").GetComponent<UILabel>();
        for (int i = 0; i < 3; i++)
        {
            bg[i] = transform.FindChild((i + 1).ToString() + "BG").gameObject;
        }
    }

    public void SetData(KFZCWORLDTOP100 info)
    {
        Init();
        if (info == null)
        {
            Hide();
            return;
        }
        // Rank 0 is treated like a missing entry and hides the row.
        if (info.rank == 0)
        {
            Hide();
            return;
        }
        // All backgrounds are cleared first so a reused row loses an earlier highlight; for
        // example rank 2 followed by rank 7 leaves none shown.
        for (int i = 0; i < 3; i++)
        {
            bg[i].SetActive(false);
        }
        labRank.text = string.Empty;
        switch (info.rank)
        {
            case 1:
                iconRank.spriteName = "fst_font";
                bg[0].SetActive(true);
                break;
            case 2:
                iconRank.spriteName = "snd_font";
                bg[1].SetActive(true);
                break;
            case 3:
                iconRank.spriteName = "tth_font";
                bg[2].SetActive(true);
                break;
            default:
                iconRank.spriteName = string.Empty;
                labRank.text = info.rank.ToString();
                break;
        }
        labName.text = info.rolename;
        // occstage is narrowed to byte before the occupation name lookup.
        labOcc.text = Occupation.GetOccName(info.occ, (byte)info.occstage);
        labFight.text = info.fightpower.ToString();
        labServer.text = info.servername;
        labScore.text = info.score.ToString();
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
