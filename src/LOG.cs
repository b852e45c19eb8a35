/// <summary>
/// Log switches; BaseData sets them from the base config's Log level.
/// </summary>
public class LOG
{
    public static bool Log = true;
    public static bool LogError = true;
}
