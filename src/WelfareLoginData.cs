using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>Data/Welfare.xml: the level fund rows and the character creation screen's skill icons.</summary>
[XmlRoot("Welfare")]
public class WelfareConfig
{
    [XmlElement("GrandFund")]
    public List<GrandFund> grandFunds = new List<GrandFund>();
    [XmlElement("CreateRS")]
    public List<CreateRS> createSkills = new List<CreateRS>();
}

/// <summary>A level fund row: the gems a buyer gets on reaching the level (level 0 or less: on buying).</summary>
public class GrandFund
{
    [XmlAttribute("Level")]
    public int level = 0;
    [XmlAttribute("Gem")]
    public int RewardGem = 0;
    [XmlAttribute("DescID")]
    public int DescID = 0;
    [XmlAttribute("DescStr")]
    public string DescStr = string.Empty;
    [XmlAttribute("TipIndex")]
    public int TipIndex = 0;
    [XmlAttribute("TipStr")]
    public string TipStr = string.Empty;
}

/// <summary>A skill icon of a class on the creation screen: type 1 in the upper row; name and tip text ids.</summary>
public class CreateRS
{
    [XmlAttribute("Occ")]
    public int Occ = 0;
    [XmlAttribute("Icon")]
    public string IconName = string.Empty;
    [XmlAttribute("NameDesc")]
    public int NameDesc = 0;
    [XmlAttribute("TipD")]
    public int TipD = 0;
    [XmlAttribute("PosX")]
    public int PosX = 0;
    [XmlAttribute("Type")]
    public int type = 0;
}

/// <summary>The server list the login gets: servers by zone id and the names of the zone tabs.</summary>
public static class LoginInfo
{
    public static Dictionary<int, ServerInfo> servers = new Dictionary<int, ServerInfo>();
    public static List<Protocol.ZoneInfo> zones = new List<Protocol.ZoneInfo>();

    /// <summary>null when the list has no such server.</summary>
    public static ServerInfo GetServerInfo(int zoneid)
    {
        ServerInfo info;
        return servers.TryGetValue(zoneid, out info) ? info : null;
    }

    /// <summary>Empty when the zone has no name.</summary>
    public static string GetZoneName(int zoneID)
    {
        Protocol.ZoneInfo zone = zones.Find(z => z.zoneID == zoneID);
        return zone == null ? string.Empty : zone.zoneName;
    }
}

namespace Protocol
{
    /// <summary>A zone tab of the server list: its id and name.</summary>
    public class ZoneInfo
    {
        public int zoneID;
        public string zoneName;
    }
}
