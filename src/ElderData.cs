using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>Data/Elder.xml: the elder scrolls, each with its enchant levels and command requirements.</summary>
[XmlRoot("Elders")]
public class ElderConfig
{
    [XmlElement("Elder")]
    public List<ElderInfo> elders = new List<ElderInfo>();
}

/// <summary>An elder scroll: names (text ids), icon, the quest that earns it and its kind (4: the monthly moon elder).</summary>
public class ElderInfo
{
    [XmlAttribute("ID")]
    public uint ElderID = 0;
    [XmlAttribute("Name")]
    public int ElderNameIndex = 0;
    [XmlAttribute("MapName")]
    public int EMapNameIndex = 0;
    [XmlAttribute("Icon")]
    public string BIconName = string.Empty;
    [XmlAttribute("Type")]
    public int ElderType = 0;
    /// <summary>Month it can be had (year*100+month), for the moon elder.</summary>
    [XmlAttribute("Time")]
    public int ElderTime = 0;
    [XmlAttribute("SpecialSkill")]
    public int SpecialSkillID = 0;
    [XmlAttribute("QuestID")]
    public int BookDoingQID = 0;
    [XmlAttribute("QuestGroupID")]
    public int BookDoingQGID = 0;
    [XmlElement("Enchant")]
    public List<ElderEnchant> enchants = new List<ElderEnchant>();
    [XmlElement("Command")]
    public List<ElderCommandInfo> commands = new List<ElderCommandInfo>();

    /// <summary>The enchant's row for the level; null when it has none.</summary>
    public ElderEnchant GetEnchantLvInfo(int enchantID, int lv)
    {
        for (int i = 0; i < enchants.Count; i++)
            if (enchants[i].EnchantID == enchantID && enchants[i].Lv == lv)
                return enchants[i];
        return null;
    }
}

/// <summary>One level of an elder's enchant: what reaching it needs, and its success ratio (of 10000).</summary>
public class ElderEnchant
{
    [XmlAttribute("ID")]
    public int EnchantID = 0;
    [XmlAttribute("Lv")]
    public int Lv = 0;
    [XmlAttribute("MaxLv")]
    public int MaxLv = 0;
    [XmlAttribute("Name")]
    public int NameIndex = 0;
    [XmlAttribute("RoleLevel")]
    public int NeedRoleLevel = 0;
    [XmlAttribute("PreID")]
    public int PreEnchantID = 0;
    [XmlAttribute("PreLv")]
    public int PreEnchantLv = 0;
    [XmlAttribute("LiLian")]
    public uint NeedLiLian = 0;
    [XmlAttribute("BaseRatio")]
    public int BaseRatio = 0;
    [XmlElement("UpGood")]
    public List<ElderUpGood> elderUpG = new List<ElderUpGood>();
}

/// <summary>A material of an elder upgrade: count needed and the ratio it adds.</summary>
public class ElderUpGood
{
    [XmlAttribute("Goods")]
    public int GoodIndex = 0;
    [XmlAttribute("Count")]
    public int UpStuffCount = 0;
    [XmlAttribute("AddRatio")]
    public int UpaDDStuffRatio = 0;
}

/// <summary>A requirement of an elder command: types 3 to 12 need a piece of equipment (myValue a goods index), 13 weapon upgrade, 14 armour upgrade, 15 spirit level.</summary>
public class ElderCommandInfo
{
    [XmlAttribute("Desc")]
    public int DescID = 0;
    [XmlAttribute("Type")]
    public int Type = 0;
    [XmlAttribute("Value")]
    public int myValue = 0;
}
