using System.Collections.Generic;

/// <summary>A row of the inscription decompose list: its cells (Item_myMoyinFJ_1 upward) show a line of bag inscriptions to pick.</summary>
public class Item_MoyinFJList : UnityEngine.MonoBehaviour
{
    bool bInit = false;
    int ItemMaxNum = 0;
    GoodsPosType thisGpt;
    Item_myMoyinFJ[] cells;

    /// <summary>Must run before the first SetData or Hide.</summary>
    public void InitMaxNum(int num, GoodsPosType gpt)
    {
        ItemMaxNum = num;
        thisGpt = gpt;
    }

    void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;
        cells = new Item_myMoyinFJ[ItemMaxNum];
        for (int i = 0; i < ItemMaxNum; i++)
        {
            cells[i] = transform.FindChild("Item_myMoyinFJ_" + (i + 1)).GetComponent<Item_myMoyinFJ>();
            cells[i].Init(thisGpt, 0, false);
        }
    }

    /// <summary>Cells past the end of the line show empty.</summary>
    public void SetData(List<Goods> line)
    {
        gameObject.SetActive(true);
        InitComponent();
        for (int i = 0; i < ItemMaxNum; i++)
        {
            if (i < line.Count)
                cells[i].SetData(line[i]);
            else
                cells[i].ShowEmpty();
        }
    }

    /// <summary>A spare row: every cell empty.</summary>
    public void Hide()
    {
        SetData(new List<Goods>());
    }
}
