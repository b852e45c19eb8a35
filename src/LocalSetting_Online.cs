/// <summary>Settings kept per account: the key is stored under the main player's id.</summary>
public partial class LocalSetting
{
    static string OnlineKey(string key)
    {
        return "Online_" + UnitySingleton<PlayerManager>.Instance.MainPlayerID + "_" + key;
    }

    public static int GetOnlineSetting(string key)
    {
        int value;
        return int.TryParse(GetString(OnlineKey(key)), out value) ? value : 0;
    }

    public static void SetOnlineSetting(string key, int value)
    {
        SetString(OnlineKey(key), value.ToString());
    }
}
