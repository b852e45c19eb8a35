/*
 * Binds OtherSetting.xml with XmlSerializer and exposes its values through static properties,
 * which load the file on first read and reuse it afterwards.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>Data/OtherSetting.xml: the account bind reward and the loading backgrounds.</summary>
[XmlRoot("OtherSetting")]
public class OtherSetting
{
    [XmlAttribute("BindRewardIndex")] public int bindRewardIndex;
    [XmlAttribute("BindRewardNum")] public int bindRewardNum;
    [XmlElement("LoadingBG")] public List<string> loadingBG = new List<string>();

    static OtherSetting data;
    /// <summary>
    /// A null load is replaced by an empty instance, so the properties then give 0 and an empty
    /// list instead of throwing.
    /// </summary>
    static OtherSetting Data { get { if (data == null) data = DataManager.LoadTable<OtherSetting>("OtherSetting") ?? new OtherSetting(); return data; } }

    public static int BindRewardIndex { get { return Data.bindRewardIndex; } }
    public static int BindRewardNum { get { return Data.bindRewardNum; } }
    public static List<string> LoadingBG { get { return Data.loadingBG; } }
}
