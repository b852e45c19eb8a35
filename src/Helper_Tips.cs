/// <summary>Level helpers of the tips.</summary>
public partial class Helper
{
    /// <summary>The top ordinary level; above it levels count as supreme levels.</summary>
    public const uint SupremeLv = 100;

    /// <summary>The level as shown: "Supreme N" above the top level, else the number.</summary>
    public static string SupremeLvOtherNum(uint lv)
    {
        return lv > SupremeLv ? string.Format(UnitySingleton<DataManager>.Instance.GetString(532612), lv - SupremeLv) : lv.ToString();
    }
}
