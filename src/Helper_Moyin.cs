/// <summary>Number helpers.</summary>
public partial class Helper
{
    /// <summary>A count short enough for a cost label: 123456 as "123K", 2500000 as "2M" (never rounded up).</summary>
    public static string GetNumShowString(uint num)
    {
        if (num >= 1000000)
            return (num / 1000000) + "M";
        if (num >= 100000)
            return (num / 1000) + "K";
        return num.ToString();
    }
}
