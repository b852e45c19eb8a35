/// <summary>Classes (occupations) and their names by stage.</summary>
public static partial class Occupation
{
    /// <summary>Text id 900700 + occ*10 + stage names a class at a stage.</summary>
    const int OccNameText = 900700;

    public static string GetOccName(int occ, int stage)
    {
        return UnitySingleton<DataManager>.Instance.GetString(OccNameText + occ * 10 + stage);
    }
}
