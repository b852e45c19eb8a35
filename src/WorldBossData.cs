using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>Data/WorldBoss.xml: the bosses, the monsters they are, where monsters stand on maps, and the timed actives.</summary>
[XmlRoot("WorldBoss")]
public class WorldBossConfig
{
    [XmlElement("Boss")]
    public List<MyBossInfo> bosses = new List<MyBossInfo>();
    [XmlElement("Monster")]
    public List<MonsterBase> monsters = new List<MonsterBase>();
    [XmlElement("Active")]
    public List<ActiveInfo> actives = new List<ActiveInfo>();
}

/// <summary>A boss of the boss lists: its monster, level, map, type and how it appears.</summary>
public class MyBossInfo
{
    [XmlAttribute("ID")]
    public int Index = 0;
    [XmlAttribute("Monster")]
    public string MonsterName = string.Empty;
    [XmlAttribute("NameIndex")]
    public int NameIndex = 0;
    [XmlAttribute("Icon")]
    public string BossIconName = string.Empty;
    [XmlAttribute("Lv")]
    public int BossLv = 0;
    [XmlAttribute("EnterLv")]
    public int BossEnterLv = 0;
    [XmlAttribute("Type")]
    public int BossType = 0;
    /// <summary>0 a world boss; non-zero a mine or elite boss (6 a random one counted by the country).</summary>
    [XmlAttribute("MineOrElite")]
    public int BMineOrElite = 0;
    [XmlAttribute("MapID")]
    public int MapID = 0;
    /// <summary>The country variable that says the boss is up.</summary>
    [XmlAttribute("Script")]
    public string SLScript = string.Empty;
    /// <summary>The active whose times the boss appears at; 0 for a boss that respawns.</summary>
    [XmlAttribute("ActiveID")]
    public int SpecialTimeActiveID = 0;
}

/// <summary>A monster row: its name text in baseProperty.</summary>
public class MonsterBase
{
    [XmlAttribute("OrgName")]
    public string OrgName = string.Empty;
    [XmlElement("Base")]
    public MonsterBaseProperty baseProperty = new MonsterBaseProperty();
}

public class MonsterBaseProperty
{
    [XmlAttribute("DisName")]
    public int nDisName = 0;
}

/// <summary>A monster placed on a map, as the map screen lists them.</summary>
public class MonsterDistribute
{
    public string orgname = string.Empty;
    public int level = 0;
}

/// <summary>A random boss up on the map: its boss row and world position.</summary>
public class RandomBossInfo
{
    public int baseIndex = 0;
    public float posx = 0;
    public float posz = 0;
}

/// <summary>A timed active: the times of day ("HH:mm") it starts.</summary>
public class ActiveInfo
{
    [XmlAttribute("ID")]
    public int ID = 0;
    [XmlAttribute("Times")]
    public string Times = string.Empty;
}

/// <summary>What the server says of a boss: when it respawns (server seconds, 0 when up) and whether the player follows it.</summary>
public class BossServerInfo
{
    public uint endtime = 0;
    public int bIsinterest = 0;
}

/// <summary>A drop-log line of the server: who got which item from which monster, when.</summary>
public class MyServerWorldLogInfo
{
    public uint time = 0;
    public string playerName = string.Empty;
    public int mapNameID = 0;
    public int monsterNameID = 0;
    public Goods gs;
    /// <summary>1 for a top drop.</summary>
    public int dropTop = 0;
}
