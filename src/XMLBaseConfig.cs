/*
 * Binds the base config XML with XmlSerializer: root attributes apply to every build, each Base
 * element holds one build's settings, and any attribute left out keeps the default written here.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// StreamingAssets/BaseConfig.unity3d: the base settings, one entry per build, ConfigID picks one.
/// </summary>
[XmlRoot("BaseConfig")]
public class XMLBaseConfig
{
    [XmlAttribute("ConfigID")]
    public int ConfigID = 0;
    [XmlAttribute("GameBaseVersion")]
    public string GameBaseVersion = string.Empty;
    [XmlAttribute("TTDataURL")]
    public string TTDataURL = string.Empty;
    [XmlAttribute("BackYuMing")]
    public string BackYuMing = string.Empty;
    /// <summary>
    /// Each Base element becomes one XMLBaseInfo, in document order.
    /// </summary>
    [XmlElement("Base")]
    public List<XMLBaseInfo> baseList = new List<XMLBaseInfo>();
}

public class XMLBaseInfo
{
    [XmlAttribute("ConfigID")]
    public int ConfigID = 0;
    [XmlAttribute("AppType")]
    public int AppType = 0;
    [XmlAttribute("AppNetType")]
    public int AppNetType = 0;
    [XmlAttribute("SDKType")]
    public int SDKType = 0;
    [XmlAttribute("SDKPlatform")]
    public int SDKPlatform = 0;
    [XmlAttribute("AppConfigUrl")]
    public string AppConfigUrl = string.Empty;
    [XmlAttribute("DeviceInfoURL")]
    public string DeviceInfoURL = string.Empty;
    /// <summary>
    /// Unlike the other numbers, PlatformRechargeType defaults to 1 and Log to 2 when their
    /// attributes are absent.
    /// </summary>
    [XmlAttribute("PlatformRechargeType")]
    public int PlatformRechargeType = 1;
    [XmlAttribute("Log")]
    public int Log = 2;
    [XmlAttribute("ChannelID")]
    public string ChannelID = string.Empty;
    [XmlAttribute("TokenURL")]
    public string TokenURL = string.Empty;
    [XmlAttribute("TT_cid")]
    public string TT_cid = string.Empty;
    [XmlAttribute("TT_uwid")]
    public string TT_uwid = string.Empty;
    [XmlAttribute("AccountURL")] public string AccountURL = string.Empty;
    /// <summary>The game server the client connects to, "host:port".</summary>
    [XmlAttribute("GameServer")]
    public string GameServer = string.Empty;
}
