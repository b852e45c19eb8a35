/// <summary>The country variables the world boss list shows random bosses by.</summary>
public partial class NetManager
{
    /// <summary>Keeps the variable in its map's list (map 1402's in countryInfoList2, else countryInfoList1): over the one of that name, or in the first free (blank) of the four places.</summary>
    void OnCountryGetVar(CmdInfo cmd)
    {
        MSGS2C_COUNTRY_GETVAR data = MySerializer.Deserialize<MSGS2C_COUNTRY_GETVAR>(cmd.body);
        if (data == null)
            return;
        MyBossInfo boss = UnitySingleton<DataManager>.Instance.GetMyBossByScript(data.szVarName);
        if (boss == null)
            return;
        MSGS2C_COUNTRY_GETVAR[] list = boss.MapID == 1402 ? Item_WorldBossInfo.countryInfoList2 : Item_WorldBossInfo.countryInfoList1;
        int slot = -1;
        for (int i = 0; i < list.Length; i++)
        {
            if (list[i].szVarName == data.szVarName)
                slot = i;
            else if (slot < 0 && string.IsNullOrEmpty(list[i].szVarName))
                slot = i;
        }
        if (slot >= 0)
            list[slot] = data;
    }
}
