using System.Collections.Generic;

/// <summary>The boss, welfare and property tables and their look-ups.</summary>
public partial class DataManager
{
    WorldBossConfig _worldBossConfig;
    public WorldBossConfig worldBossConfig { get { if (_worldBossConfig == null) _worldBossConfig = LoadTable<WorldBossConfig>("WorldBoss") ?? new WorldBossConfig(); return _worldBossConfig; } }
    WelfareConfig _welfareConfig;
    public WelfareConfig welfareConfig { get { if (_welfareConfig == null) _welfareConfig = LoadTable<WelfareConfig>("Welfare") ?? new WelfareConfig(); return _welfareConfig; } }
    PropertyRowsConfig _propertyRowsConfig;
    public PropertyRowsConfig propertyRowsConfig { get { if (_propertyRowsConfig == null) _propertyRowsConfig = LoadTable<PropertyRowsConfig>("PropertyRows") ?? new PropertyRowsConfig(); return _propertyRowsConfig; } }

    /// <summary>Gems of the level fund the player has claimed, by fund level; the server's fund data fills it.</summary>
    public List<scprotocol.LvFundGetedInfo> grandFundGeted = new List<scprotocol.LvFundGetedInfo>();

    public MyBossInfo GetMyBOSSInfo(int index)
    {
        return worldBossConfig.bosses.Find(b => b.Index == index);
    }

    /// <summary>The boss whose monster this is; 0 for a plain monster.</summary>
    public int GetMyBossID(string orgname)
    {
        MyBossInfo info = worldBossConfig.bosses.Find(b => b.MonsterName == orgname);
        return info == null ? 0 : info.Index;
    }

    /// <summary>The boss the country variable belongs to; null for none.</summary>
    public MyBossInfo GetMyBossByScript(string script)
    {
        return string.IsNullOrEmpty(script) ? null : worldBossConfig.bosses.Find(b => b.SLScript == script);
    }

    public MonsterBase GetMonster(string orgname)
    {
        return worldBossConfig.monsters.Find(m => m.OrgName == orgname);
    }

    public ActiveInfo GetActive(int id)
    {
        return worldBossConfig.actives.Find(a => a.ID == id);
    }

    public int GetGrandFundGetedGemNum(int level)
    {
        scprotocol.LvFundGetedInfo info = grandFundGeted.Find(g => g.nLevel == level);
        return info == null ? 0 : info.nGem;
    }

    public DevilSealed GetDevilSealedById(uint id)
    {
        return propertyRowsConfig.devilSealeds.Find(d => d.Id == id);
    }
}
