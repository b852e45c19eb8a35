/// <summary>
/// The classes: a class's name at a stage of its advancement is text 100100 + class × 10 + stage;
/// class 0 stands for every class.
/// </summary>
public static class Occupation
{
    const int OccNameText = 100100;

    public static string GetOccName(int occ, int stage)
    {
        return UnitySingleton<DataManager>.Instance.GetString(OccNameText + occ * 10 + stage);
    }
}
