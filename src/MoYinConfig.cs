using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>Data/MoYin.xml: the inscription slots' upgrade levels, the upgrade bonus tiers and the soul list.</summary>
[XmlRoot("MoYin")]
public class MoYinConfig
{
    [XmlElement("UpgradePos")]
    public List<MoYinUpgradePosList> upgradePos = new List<MoYinUpgradePosList>();
    /// <summary>Bonus tiers by the sum of all slot levels, lowest first.</summary>
    [XmlElement("UpgradeAct")]
    public List<UpgradeActCondition> upgradeAct = new List<UpgradeActCondition>();
    [XmlElement("JinPo")]
    public MoYinJinPoConfig moYinJinPoConfig = new MoYinJinPoConfig();
}

/// <summary>One slot's upgrade: its top level and a row per level.</summary>
public class MoYinUpgradePosList
{
    [XmlAttribute("Pos")]
    public int pos = 0;
    [XmlAttribute("MaxLv")]
    public uint MaxLv = 0;
    [XmlElement("Lv")]
    public List<MoYinUpgradePosUpInfoList> lvList = new List<MoYinUpgradePosUpInfoList>();

    /// <summary>The row of the level; an empty row when there is none.</summary>
    public MoYinUpgradePosUpInfoList GetMoYinPosConfigByLv(int lv)
    {
        for (int i = 0; i < lvList.Count; i++)
        {
            if (lvList[i].Lv == lv)
                return lvList[i];
        }
        return new MoYinUpgradePosUpInfoList();
    }
}

/// <summary>A slot level: the slot's properties at it and the cost of the next level.</summary>
public class MoYinUpgradePosUpInfoList
{
    [XmlAttribute("Lv")]
    public int Lv = 0;
    /// <summary>EMoneyList of the cost.</summary>
    [XmlAttribute("NeedCoinType")]
    public int NeedCoinType = 0;
    [XmlAttribute("NeedCoinNum")]
    public uint NeedCoinNum = 0;
    [XmlElement("Prop")]
    public List<PropertyBase> Property = new List<PropertyBase>();

    /// <summary>The value of the property type at this level; 0 when it has none.</summary>
    public int GetProperty(int type)
    {
        for (int i = 0; i < Property.Count; i++)
        {
            if (Property[i].Type == type)
                return Property[i].Value;
        }
        return 0;
    }
}

/// <summary>A bonus tier: reached when the slot levels add up to NeedValue; 0 means no tier.</summary>
public class UpgradeActCondition
{
    [XmlAttribute("NeedValue")]
    public int NeedValue = 0;
    [XmlElement("Prop")]
    public List<PropertyBase> Property = new List<PropertyBase>();
}

/// <summary>The inscription souls, one per slot type.</summary>
public class MoYinJinPoConfig
{
    [XmlElement("PosType")]
    public List<MoYinJinPoConfigList> moYinPosTypeInfo = new List<MoYinJinPoConfigList>();
}

/// <summary>A soul: the slot it feeds, its icon, name and description (text ids).</summary>
public class MoYinJinPoConfigList
{
    [XmlAttribute("Pos")]
    public int Pos = 0;
    [XmlAttribute("Icon")]
    public string Icon = string.Empty;
    [XmlAttribute("Name")]
    public int NameID = 0;
    [XmlAttribute("Des")]
    public int DesID = 0;
}
