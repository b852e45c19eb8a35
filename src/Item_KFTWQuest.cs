/*
 * Shows one trade-war phase quest entry and can send a move order to its NPC. Show caches the
 * child widgets once, picks a description by attack flag and fills an HP bar from the NPC state;
 * SendGo reuses the ID that Show stored.
 */
using UnityEngine;

public class Item_KFTWQuest : MonoBehaviour {

    UISprite bg;
    UILabel labDes;
    GameObject die;
    UISlider slider;

    int CurrIndex;
    bool bInit=false;
	// Use this for initialization
	void Init () {

        // Guards so the child lookups run only on the first Show.
        if (bInit)
            return;
        bInit = true;

        labDes = transform.FindChild("LabDes").GetComponent<UILabel>();
        slider = transform.FindChild("Slider").GetComponent<UISlider>();
        bg = transform.FindChild("bg2").GetComponent<UISprite>();
        die = transform.FindChild("die").gameObject;
      }

    public void Show(TradeWarPhaseQuest info)
    {
        Init();
        CurrIndex=info.ID;
        bg.spriteName = info.bgName;

        // A nonzero attack flag selects JGlabDes, zero selects FSlabDes.
        labDes.text= UnitySingleton<TradeManager>.Instance.MyKFZAttackFlag != 0 ? UnitySingleton<DataManager>.Instance.GetString(info.JGlabDes) : UnitySingleton<DataManager>.Instance.GetString(info.FSlabDes);
        TradeLeagueNpcState npc = UnitySingleton<TradeManager>.Instance.GetTradeLeagueNpcState(info.ID);
        // With no NPC state, returns before the bar, marker and activation are updated.
        if (npc == null)
            return;
        // HP 250 of 1000 gives 0.25; a zero max gives 0.
        slider.value = npc.ulMaxHP > 0 ? (float)npc.ulHP / npc.ulMaxHP : 0;
        slider.gameObject.SetActive(slider.value > 0);
        // Empty HP hides the bar and shows the die marker instead.
        die.SetActive(slider.value <= 0);
        gameObject.SetActive(true);
        
    }

    public void SendGo()
    {
        MSGC2S_LEAGUE_WAR_MOVE_TO_NPC msg = new MSGC2S_LEAGUE_WAR_MOVE_TO_NPC();
        // CurrIndex stays 0 until Show has run.
        msg.nNPCID = (uint)CurrIndex;
        UnitySingleton<NetManager>.Instance.SendMsg(msg);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

}
