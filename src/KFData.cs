using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>Data/KF.xml: cross-server arena daily targets, honour and rank reward tiers, and league-war quests.</summary>
[XmlRoot("KF")]
public class KFConfig
{
    [XmlElement("DayTarget")]
    public List<KFDayTarget> dayTargets = new List<KFDayTarget>();
    [XmlElement("Honor")]
    public List<KFSeaHonorTarget> honorTargets = new List<KFSeaHonorTarget>();
    [XmlElement("Dan")]
    public List<KFSeaDanTarget> danTargets = new List<KFSeaDanTarget>();
    [XmlElement("WarQuest")]
    public List<TradeWarPhaseQuest> warQuests = new List<TradeWarPhaseQuest>();
}

/// <summary>A daily target of the cross-server arena: tier (1 to 3), what it asks (text id with {0}) and its reward.</summary>
public class KFDayTarget
{
    [XmlAttribute("ID")]
    public int ID = 0;
    [XmlAttribute("Lv")]
    public int Lv = 0;
    [XmlAttribute("Desc")]
    public int needDes = 0;
    [XmlAttribute("Need")]
    public int NeedValue = 0;
    [XmlAttribute("Goods")]
    public int RewardGoodsID = 0;
    [XmlAttribute("Honor")]
    public int RewardHonor = 0;
}

/// <summary>An honour reward tier; RewardState (0 not reached, 1 to claim, 2 claimed) is what the server says.</summary>
public class KFSeaHonorTarget
{
    [XmlAttribute("ID")]
    public int ID = 0;
    [XmlAttribute("Honor")]
    public int Honor = 0;
    [XmlIgnore]
    public int RewardState = 0;
    [XmlElement("Goods")]
    public List<KFSeaTGoods> kfSeaTGoods = new List<KFSeaTGoods>();
}

/// <summary>A rank (dan) reward tier.</summary>
public class KFSeaDanTarget
{
    [XmlAttribute("ID")]
    public int ID = 0;
    [XmlAttribute("Desc")]
    public int Desc = 0;
    [XmlElement("Goods")]
    public List<KFSeaTGoods> mySeaTGoods = new List<KFSeaTGoods>();
}

/// <summary>Reward goods of a tier.</summary>
public class KFSeaTGoods
{
    [XmlAttribute("Index")]
    public int Index = 0;
    [XmlAttribute("Count")]
    public int Count = 0;
}

/// <summary>A league-war quest: the NPC (ID), its background and its text for the attacking and defending side.</summary>
public class TradeWarPhaseQuest
{
    [XmlAttribute("ID")]
    public int ID = 0;
    [XmlAttribute("Bg")]
    public string bgName = string.Empty;
    [XmlAttribute("AttackDesc")]
    public int JGlabDes = 0;
    [XmlAttribute("DefendDesc")]
    public int FSlabDes = 0;
}
