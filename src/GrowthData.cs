using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>Data/Growth.xml: wing, mount and spirit soul feeds, spirit evolutions, pet goods, models and pet talents.</summary>
[XmlRoot("Growth")]
public class GrowthConfig
{
    [XmlElement("WingSoul")]
    public List<WingSoulInfo> wingSouls = new List<WingSoulInfo>();
    [XmlElement("RideSoul")]
    public List<RideGenieSoul> rideSouls = new List<RideGenieSoul>();
    [XmlElement("GenieSoul")]
    public List<RideGenieSoul> genieSouls = new List<RideGenieSoul>();
    [XmlElement("GenieEvo")]
    public List<GenieEvoInfo> genieEvos = new List<GenieEvoInfo>();
    [XmlElement("PetGood")]
    public List<PetGoodInfo> petGoods = new List<PetGoodInfo>();
    [XmlElement("Model")]
    public List<ModelInfo> models = new List<ModelInfo>();
    [XmlElement("Talent")]
    public List<PetTalentInfo> talents = new List<PetTalentInfo>();
    [XmlElement("TalentAdd")]
    public List<PetTalentAddInfo> talentAdds = new List<PetTalentAddInfo>();
}

/// <summary>A wing soul: the material one use eats, how often it can be used, the wing level it needs and what each use adds.</summary>
public class WingSoulInfo
{
    [XmlAttribute("ID")]
    public uint SoulID = 0;
    [XmlAttribute("Stuff")]
    public int Stuffid = 0;
    [XmlAttribute("StuffCount")]
    public uint StuffCount = 0;
    [XmlAttribute("MaxUse")]
    public uint MaxUseNum = 0;
    [XmlAttribute("WingLevel")]
    public int NeedWingLevel = 0;
    [XmlElement("Pro")]
    public List<wingPropInfo> proList = new List<wingPropInfo>();
}

/// <summary>What one use of a wing soul adds.</summary>
public class wingPropInfo
{
    [XmlAttribute("Type")]
    public int Type = 0;
    [XmlAttribute("Value")]
    public int Value = 0;
}

/// <summary>A mount or spirit soul: material per use, uses, and the mount rank or spirit evolution it needs.</summary>
public class RideGenieSoul
{
    [XmlAttribute("ID")]
    public uint SoulID = 0;
    [XmlAttribute("Stuff")]
    public int Stuffid = 0;
    [XmlAttribute("StuffCount")]
    public int StuffCount = 0;
    [XmlAttribute("MaxUse")]
    public int MaxUseNum = 0;
    [XmlAttribute("RideRank")]
    public int NeedRideRank = 0;
    [XmlAttribute("GenieEvo")]
    public int NeedGenieEvoID = 0;
    [XmlElement("Pro")]
    public List<PropertyBase> proList = new List<PropertyBase>();
}

/// <summary>A spirit evolution and its name (text id).</summary>
public class GenieEvoInfo
{
    [XmlAttribute("ID")]
    public int ID = 0;
    [XmlAttribute("Name")]
    public int NameIndex = 0;
}

/// <summary>A piece of pet equipment.</summary>
public class PetGoodInfo
{
    [XmlAttribute("ID")]
    public int GoodIndex = 0;
    [XmlAttribute("Icon")]
    public string IconName = string.Empty;
    [XmlAttribute("Quality")]
    public int quality = 0;
}

/// <summary>A model's asset name.</summary>
public class ModelInfo
{
    [XmlAttribute("ID")]
    public int ID = 0;
    [XmlAttribute("Name")]
    public string Name = string.Empty;
}

/// <summary>A pet talent: name, icon and description (text ids).</summary>
public class PetTalentInfo
{
    [XmlAttribute("ID")]
    public uint TalentID = 0;
    [XmlAttribute("Name")]
    public int NameIndex = 0;
    [XmlAttribute("Icon")]
    public string IconName = string.Empty;
    [XmlAttribute("Desc")]
    public int DescIndex = 0;
}

/// <summary>A learned talent's level and the talent points and pet star its next level needs.</summary>
public class PetTalentAddInfo
{
    [XmlAttribute("ID")]
    public uint TalentID = 0;
    [XmlAttribute("Lv")]
    public int Lv = 0;
    [XmlAttribute("NeedPoint")]
    public int NeedPoint = 0;
    [XmlAttribute("NeedStar")]
    public int NeedStar = 0;
}
