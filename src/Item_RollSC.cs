using System.Collections.Generic;
using UnityEngine;

/// <summary>A row of up to four cards of the card-flip grid.</summary>
public class Item_RollSC : MonoBehaviour
{
    Item_OneCard[] cards = new Item_OneCard[4];

    public void SetData(List<RollServerCards> list)
    {
        for (int i = 0; i < cards.Length; i++)
        {
            cards[i] = transform.FindChild("Card" + (i + 1)).GetComponent<Item_OneCard>();
            if (i < list.Count)
                cards[i].SetData(list[i]);
            else
                cards[i].Hide();
        }
        gameObject.SetActive(true);
    }

    /// <summary>Marks the card at that position as picked (0 none); the picked card turns as the received card info shows.</summary>
    public void RefreshData(int id)
    {
        RollServerCards info = UIRollover.GetOneCardInfoByCardID();
        for (int i = 0; i < cards.Length; i++)
            if (cards[i] != null)
                cards[i].Refresh(id, info);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
