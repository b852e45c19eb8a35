/// <summary>The devil seal screen, as the server messages reach it: each seal's level and the one in use.</summary>
public class UIDevilSealed
{
    public static MSGS2C_SEAL_INFO sealInfo;
    public static bool bRefresh = false;

    public static void S2C_SealInfo(MSGS2C_SEAL_INFO data)
    {
        sealInfo = data;
        bRefresh = true;
    }

    /// <summary>The seal's new level; a seal not yet held is added.</summary>
    public static void S2C_Upgrade(MSGS2C_SEAL_ACTIVATE data)
    {
        if (sealInfo == null)
            sealInfo = new MSGS2C_SEAL_INFO();
        SealInfo seal = sealInfo.data.Find(s => s.sealid == data.sealid);
        if (seal == null)
            sealInfo.data.Add(seal = new SealInfo { sealid = data.sealid });
        seal.level = data.level;
        bRefresh = true;
    }

    public static void S2C_Use(MSGS2C_SEAL_USE data)
    {
        if (sealInfo == null)
            sealInfo = new MSGS2C_SEAL_INFO();
        sealInfo.useid = data.sealid;
        bRefresh = true;
    }
}
