using System.Collections.Generic;

/// <summary>The secret realms (Data/MiscConfig.xml), the loading tips and world boss names.</summary>
public partial class DataManager
{
    MiscConfig _miscConfig;
    public MiscConfig miscConfig { get { if (_miscConfig == null) _miscConfig = LoadTable<MiscConfig>("MiscConfig") ?? new MiscConfig(); return _miscConfig; } }

    LoadingTipsConfig _loadingTips;

    /// <summary>Names of the players in the world boss fight, by role id.</summary>
    public Dictionary<uint, string> worldBossNames = new Dictionary<uint, string>();

    /// <summary>The realm of the map id; null when the table has none.</summary>
    public MiJingInfo GetMijingInfo(uint mapID)
    {
        for (int i = 0; i < miscConfig.mjInfos.Count; i++)
        {
            if (miscConfig.mjInfos[i].mapID == mapID)
                return miscConfig.mjInfos[i];
        }
        return null;
    }

    /// <summary>A random tip of the loading tip table; empty when it has none.</summary>
    public string GetLoadingTips()
    {
        if (_loadingTips == null)
            _loadingTips = LoadTable<LoadingTipsConfig>("LoadingTips") ?? new LoadingTipsConfig();
        if (_loadingTips.tips.Count == 0)
            return string.Empty;
        return GetString(_loadingTips.tips[UnityEngine.Random.Range(0, _loadingTips.tips.Count)].TextID);
    }

    /// <summary>The player's name in the world boss fight; the role id when it is not known.</summary>
    public string GetPlayerNameInWorldBoss(uint pID)
    {
        string name;
        return worldBossNames.TryGetValue(pID, out name) ? name : pID.ToString();
    }
}
