using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>Data/MoYinUpgrade.xml: the inscription slot upgrades, by slot.</summary>
[XmlRoot("MoYinUpgrade")]
public class MoYinUpgradeConfig
{
    [XmlElement("Pos")]
    public List<MoYinUpgradePosList> posList = new List<MoYinUpgradePosList>();
}

/// <summary>An inscription slot's upgrades: its top level and a row per level.</summary>
public class MoYinUpgradePosList
{
    /// <summary>The slot (EQUIP_MOYINPOS); 0 when the table has none.</summary>
    [XmlAttribute("Pos")]
    public int pos = 0;
    [XmlAttribute("MaxLv")]
    public int MaxLv = 0;
    [XmlElement("Lv")]
    public List<MoYinUpgradePosUpInfoList> levels = new List<MoYinUpgradePosUpInfoList>();

    /// <summary>The row of the level; an empty row (no bonus, no cost) when there is none.</summary>
    public MoYinUpgradePosUpInfoList GetMoYinPosConfigByLv(int lv)
    {
        return levels.Find(l => l.Lv == lv) ?? new MoYinUpgradePosUpInfoList();
    }
}

/// <summary>A slot level: the bonus it adds to the worn inscription's properties and the cost of the next level.</summary>
public class MoYinUpgradePosUpInfoList
{
    [XmlAttribute("Lv")]
    public int Lv = 0;
    /// <summary>EMoneyList of the cost.</summary>
    [XmlAttribute("NeedCoinType")]
    public int NeedCoinType = 0;
    [XmlAttribute("NeedCoinNum")]
    public uint NeedCoinNum = 0;
    [XmlElement("Property")]
    public List<PropertyBase> Property = new List<PropertyBase>();

    /// <summary>The bonus to the property type; 0 when the level adds none.</summary>
    public int GetProperty(int type)
    {
        PropertyBase p = Property.Find(x => x.Type == type);
        return p == null ? 0 : p.Value;
    }
}

/// <summary>The inscription slot upgrade table, loaded on first use.</summary>
public partial class DataManager
{
    MoYinUpgradeConfig _moYinUpgradeConfig;

    /// <summary>The slot's upgrades; an empty one (pos 0) when the table has none.</summary>
    public MoYinUpgradePosList GetMoYinPosConfigByPos(int pos)
    {
        if (_moYinUpgradeConfig == null)
            _moYinUpgradeConfig = LoadTable<MoYinUpgradeConfig>("MoYinUpgrade") ?? new MoYinUpgradeConfig();
        return _moYinUpgradeConfig.posList.Find(p => p.pos == pos) ?? new MoYinUpgradePosList();
    }

    public MoYinUpgradePosUpInfoList GetMoYinPosConfigByPosLv(int pos, int lv)
    {
        return GetMoYinPosConfigByPos(pos).GetMoYinPosConfigByLv(lv);
    }
}
