using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>Data/MiscConfig.xml: the secret realms of the realm picker.</summary>
[XmlRoot("MiscConfig")]
public class MiscConfig
{
    [XmlElement("MiJing")]
    public List<MiJingInfo> mjInfos = new List<MiJingInfo>();
}

/// <summary>A secret realm: its map, teleport script, entry level, marker and main rewards.</summary>
public class MiJingInfo
{
    [XmlAttribute("mapID")] public uint mapID;
    [XmlAttribute("scriptID")] public int scriptID;
    [XmlAttribute("NameIndex")] public int NameIndex;
    [XmlAttribute("EnterLv")] public int EnterLv;
    [XmlAttribute("Floor")] public int Floor;
    [XmlAttribute("IconName")] public string IconName = string.Empty;
    [XmlAttribute("PosX")] public float PosX;
    [XmlAttribute("PosY")] public float PosY;
    [XmlElement("Good")] public List<MiJingGood> mainG = new List<MiJingGood>();
}

public class MiJingGood
{
    [XmlAttribute("Index")] public int Index;
    [XmlAttribute("num")] public int num;
}

/// <summary>Data/LoadingTips.xml: text ids of the tips the loading screen picks from.</summary>
[XmlRoot("LoadingTips")]
public class LoadingTipsConfig
{
    [XmlElement("Tip")]
    public List<LoadingTip> tips = new List<LoadingTip>();
}

public class LoadingTip
{
    [XmlAttribute("TextID")] public int TextID;
}
