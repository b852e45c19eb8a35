using UnityEngine;

/// <summary>
/// Base of the goods tips: the frame's top, middle and bottom parts, the item shown (UIManager's
/// tipGoods / tipGoodsData), its name, slot and use limits. A tip fills its parts in SetAllData and
/// lays them out in SetSize, which runs at the end of the frame it was shown or re-enabled in.
/// </summary>
public class UIGoodsTipBase : UIWindow
{
    /// <summary>Above this the middle part scrolls.</summary>
    const int MaxMidSize = 400;

    protected Transform tranTop;
    protected Transform tranMid;
    protected Transform tranBottom;
    protected UISprite sprBg;
    protected UILabel labName;
    /// <summary>The item's level and class limits, red where the main player falls short; disabled when it has none.</summary>
    protected UILabel labLimit;
    protected Item_Good itemGood;
    protected UISprite sprProcess;
    protected GoodsData gd;
    /// <summary>The item the player holds; null for a table row.</summary>
    protected Goods gs;
    protected GoodsPosType posType;
    protected bool isRealGood;
    protected int top_size;
    protected int mid_size;
    protected int bottom_size;
    bool bResize;

    protected virtual void InitComponent()
    {
        tranTop = transform.FindChild("Top");
        tranMid = transform.FindChild("Mid");
        tranBottom = transform.FindChild("Bottom");
        sprBg = transform.FindChild("SprBg").GetComponent<UISprite>();
    }

    public override void Show()
    {
        InitComponent();
        UIManager ui = UnitySingleton<UIManager>.Instance;
        gs = ui.tipGoods;
        gd = ui.tipGoodsData;
        posType = ui.tipPosType;
        isRealGood = gs != null;
        base.Show();
        if (gd != null)
            SetAllData();
        bResize = true;
    }

    /// <summary>Name in its quality colour, the slot, and the limits.</summary>
    protected virtual void SetAllData()
    {
        labName.text = gd.GetName(true);
        if (gs != null)
            itemGood.SetData(gs, gs.Amount);
        else
            itemGood.SetData(gd);
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        DataManager data = UnitySingleton<DataManager>.Instance;
        string limit = string.Empty;
        if (gd.LevelLimit > 0)
        {
            limit = string.Format(data.GetString(532010), Helper.SupremeLvOtherNum((uint)gd.LevelLimit));
            if (player != null && player.byLevel < gd.LevelLimit)
                limit = MyColor.SetColor(limit, EMyColor.Red);
        }
        if (gd.OccLimit > 0)
        {
            string occ = string.Format(data.GetString(532011), Occupation.GetOccName(gd.OccLimit, gd.OccStagelimit));
            if (player != null && player.byOccupation != gd.OccLimit)
                occ = MyColor.SetColor(occ, EMyColor.Red);
            limit += (limit.Length > 0 ? "  " : string.Empty) + occ;
        }
        labLimit.text = limit;
        labLimit.enabled = limit.Length > 0;
    }

    /// <summary>Stacks the parts from the top down and fits the background to them.</summary>
    protected virtual void SetSize()
    {
        tranMid.localPosition = new Vector3(0, -top_size, 0);
        tranBottom.localPosition = new Vector3(0, -top_size - mid_size, 0);
        sprBg.height = top_size + mid_size + bottom_size;
    }

    protected void SetTopSize(int size)
    {
        top_size = size;
    }

    protected void SetMidSize(int size)
    {
        mid_size = size < MaxMidSize ? size : MaxMidSize;
    }

    protected void SetBottomSize(int size)
    {
        bottom_size = size;
    }

    void OnEnable()
    {
        bResize = true;
    }

    void LateUpdate()
    {
        if (!bResize || tranTop == null)
            return;
        bResize = false;
        SetSize();
        if (LOG.Log && labName != null)
            Debug.Log("[GoodsTip] " + labName.text);
    }
}
