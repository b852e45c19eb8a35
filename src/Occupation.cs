/// <summary>Class icons and names: text 100600 + occ * 10 + stage names class occ at class stage.</summary>
public class Occupation
{
    public static string GetIcon(int occ)
    {
        return "Occ_" + occ;
    }

    public static string GetOccName(int occ, int stage)
    {
        return UnitySingleton<DataManager>.Instance.GetString(100600 + occ * 10 + stage);
    }
}
