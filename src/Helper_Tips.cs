/// <summary>Level helpers of the tips.</summary>
public partial class Helper
{
    /// <summary>The level as shown: above the top ordinary level (SupremeLevel) levels count as supreme levels, "Supreme N".</summary>
    public static string SupremeLvOtherNum(uint lv)
    {
        return lv > SupremeLevel ? string.Format(UnitySingleton<DataManager>.Instance.GetString(532612), lv - SupremeLevel) : lv.ToString();
    }
}
