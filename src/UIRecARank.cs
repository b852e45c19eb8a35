/*
 * Fills a ranking page from static messages set elsewhere: Show picks the cost or recharge ranking
 * and reward by type, writes numbered lines, the player's rank and a claim button shown only while
 * CanGet holds.
 */
using UnityEngine;

namespace GamePool
{
    /// <summary>
    /// The recharge and cost ranking pages of the recharge window: the ranking and the player's own
    /// rank reward, whose red dot shows while it can be claimed.
    /// </summary>
    public class UIRecARank : MonoBehaviour
    {
        public static MSGS2C_PRE_RANKLIST rechargeRankMsg, costRankMsg;
        public static MSGS2C_PRE_MYRANKREWARD myRechareRankR, myCostRankRewardM;
        public static bool haveRechargeRankRed, haveCostRankRed;


        static bool CanGet(MSGS2C_PRE_MYRANKREWARD reward)
        {
            // Claimable only when the reward exists, its rank is above 0 and ucIsGet is still 0.
            return reward != null && reward.nRank > 0 && reward.ucIsGet == 0;
        }

        public void Show(UIRecAcitve_Type type)
        {
            gameObject.SetActive(true);
            // Any type other than CostRankActive shows the recharge ranking.
            MSGS2C_PRE_RANKLIST msg = type == UIRecAcitve_Type.CostRankActive ? costRankMsg : rechargeRankMsg;
            MSGS2C_PRE_MYRANKREWARD myReward = type == UIRecAcitve_Type.CostRankActive ? myCostRankRewardM : myRechareRankR;
            string text = string.Empty;
            // A null list leaves the label empty; values must be at least as long as names, each
            // line reading like "1. name 500".
            for (int i = 0; msg != null && i < msg.names.Length; i++)
                text += (i + 1) + ". " + msg.names[i] + " " + msg.values[i] + "\n";
            transform.FindChild("Lab_Rank").GetComponent<UILabel>().text = text;
            transform.FindChild("Lab_MyRank").GetComponent<UILabel>().text = myReward == null ? string.Empty : myReward.nRank.ToString();
            transform.FindChild("Btn_GetReward").gameObject.SetActive(CanGet(myReward));
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
