using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>Data/PropertyRows.xml: the attribute help rows, refine materials, set bonuses and the devil seal circles.</summary>
[XmlRoot("PropertyRows")]
public class PropertyRowsConfig
{
    [XmlElement("BaseProperty")]
    public List<GameBasePropertyInfo> baseProperties = new List<GameBasePropertyInfo>();
    [XmlElement("RecastUp")]
    public List<GRecastUpG> recastUps = new List<GRecastUpG>();
    [XmlElement("Suit")]
    public List<SuitCollectInfoList> suits = new List<SuitCollectInfoList>();
    [XmlElement("DevilSealed")]
    public List<DevilSealed> devilSealeds = new List<DevilSealed>();
}

/// <summary>An attribute help row: name, description and the fight properties (a second one for a range) whose values it shows.</summary>
public class GameBasePropertyInfo
{
    [XmlAttribute("Name")]
    public int NameIndex = 0;
    [XmlAttribute("Desc")]
    public int DescIndex = 0;
    [XmlAttribute("ServerAddID")]
    public int ServerAddID = 0;
    [XmlAttribute("ServerAddID2")]
    public int ServerAddID2 = 0;
    [XmlAttribute("isFloat")]
    public int isFloat = 0;
    [XmlAttribute("FloatScale")]
    public int FloatScale = 1;
    [XmlAttribute("ShowPercent")]
    public int ShowPercent = 0;
}

/// <summary>A refine material: the goods, its use text and the refine kind it picks (0 for none).</summary>
public class GRecastUpG
{
    [XmlAttribute("Stuff")]
    public int stuffID = 0;
    [XmlAttribute("FunTip")]
    public int FunTip = 0;
    [XmlAttribute("UpType")]
    public int UpType = 0;
}

/// <summary>A set bonus: the properties Count pieces of the set give.</summary>
public class SuitCollectInfoList
{
    [XmlAttribute("SuitID")]
    public int SuitID = 0;
    [XmlAttribute("Count")]
    public int Count = 0;
    [XmlElement("Prop")]
    public List<PropertyBase> proList = new List<PropertyBase>();
}

/// <summary>A devil seal circle: name, top level, and the level of the circle before it that unlocks it.</summary>
public class DevilSealed
{
    [XmlAttribute("ID")]
    public uint Id = 0;
    [XmlAttribute("Name")]
    public int NameIndex = 0;
    [XmlAttribute("TopLevel")]
    public int TopLevel = 0;
    [XmlAttribute("UnlockLevel")]
    public int UnlockLevel = 0;
}

/// <summary>A devil seal circle's level-up cost and gain.</summary>
public class SealedUpgradeData
{
}
