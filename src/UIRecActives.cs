/*
 * Keeps the latest tier message of each of the four recharge and cost kinds in statics and
 * computes their red dots. It draws the page of the kind currently shown from the child rows
 * Item_CR0, Item_CR1 and so on. A raised IsRefreshUI redraws that page on the next FixedUpdate.
 */
using UnityEngine;
using scprotocol;

namespace Games.Cost
{
    /// <summary>
    /// The daily and total recharge and cost pages of the recharge window: one page a type, rows of
    /// tiers (Item_CumulativeR) against the amount reached.
    /// </summary>
    public class UIRecActives : MonoBehaviour
    {
        public static MSGS2C_PRE_CUMUINFO UIDayCumu, UITotalCumu, UIDayCost, UITotalCost;
        public static bool bDayCumuRed, bTCumuRed, bDayCostRed, bTCostRed;
        public static bool IsRefreshUI;
        UIRecAcitve_Type curType;
        int shownCount;

        public static MSGS2C_PRE_CUMUINFO GetMsg(UIRecAcitve_Type type)
        {
            switch (type)
            {
                case UIRecAcitve_Type.DayCumulative: return UIDayCumu;
                case UIRecAcitve_Type.CumulativeRecharge: return UITotalCumu;
                case UIRecAcitve_Type.DayCost: return UIDayCost;
                case UIRecAcitve_Type.TotalCost: return UITotalCost;
            }
            // Any other type, NULL included, gives null, which Show draws as an empty page.
            return null;
        }

        /// <summary>Keeps a tier message in the static of its kind.</summary>
        public static void SetMsg(MSGS2C_PRE_CUMUINFO msg)
        {
            // nType 1 is the daily message and any other nType is filed as the total one; for
            // example, bCost true with nType 2 goes to UITotalCost.
            if (msg.bCost)
            {
                if (msg.nType == 1) UIDayCost = msg; else UITotalCost = msg;
            }
            else if (msg.nType == 1) UIDayCumu = msg;
            else UITotalCumu = msg;
        }

        public static void CheckAllRed()
        {
            bDayCumuRed = HaveRed(UIDayCumu);
            bTCumuRed = HaveRed(UITotalCumu);
            bDayCostRed = HaveRed(UIDayCost);
            bTCostRed = HaveRed(UITotalCost);
        }

        /// <summary>A tier reached and not claimed.</summary>
        static bool HaveRed(MSGS2C_PRE_CUMUINFO msg)
        {
            if (msg == null)
                return false;
            foreach (AccumulateInfo ai in msg.data)
                if (msg.nCurValue >= ai.nNeedRecharge && ai.flag != 1)
                    return true;
            return false;
        }

        public void Show(UIRecAcitve_Type type)
        {
            curType = type;
            gameObject.SetActive(true);
            MSGS2C_PRE_CUMUINFO msg = GetMsg(type);
            // shownCount remembers how many rows the last draw filled, so going from 5 tiers to 3
            // hides rows 3 and 4 and leaves the others alone.
            int count = msg == null ? 0 : msg.data.Length;
            // Rows are found by name, not created, so the grid must already hold an Item_CR child
            // for every tier index.
            for (int i = 0; i < count; i++)
                transform.FindChild("Grid/Item_CR" + i).GetComponent<Item_CumulativeR>().SetData(msg.data[i], msg.nCurValue);
            for (int i = count; i < shownCount; i++)
                transform.FindChild("Grid/Item_CR" + i).GetComponent<Item_CumulativeR>().Hide();
            shownCount = count;
        }

        public void Hide()
        {
            // NULL marks the page as hidden, so FixedUpdate skips the redraw.
            curType = UIRecAcitve_Type.NULL;
            gameObject.SetActive(false);
        }

        void FixedUpdate()
        {
            if (IsRefreshUI)
            {
                IsRefreshUI = false;
                if (curType != UIRecAcitve_Type.NULL)
                    Show(curType);
            }
        }
    }
}
