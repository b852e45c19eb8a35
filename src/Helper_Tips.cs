/// <summary>Level helpers of the tips.</summary>
public partial class Helper
{
    /// <summary>The level as shown: above the top ordinary level (100) levels count as supreme levels, "Supreme N".</summary>
    public static string SupremeLvOtherNum(uint lv)
    {
        const uint top = 100;
        return lv > top ? string.Format(UnitySingleton<DataManager>.Instance.GetString(532612), lv - top) : lv.ToString();
    }
}
