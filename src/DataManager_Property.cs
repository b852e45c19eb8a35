using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>Data/AddtionPro.xml: each property type's name (text id) and whether its value is a percent (of 10000).</summary>
[XmlRoot("AddtionPros")]
public class AddtionProConfig
{
    [XmlElement("Pro")]
    public List<AddtionProInfo> pros = new List<AddtionProInfo>();
}

public class AddtionProInfo
{
    [XmlAttribute("Type")]
    public int Type = 0;
    [XmlAttribute("Name")]
    public int NameIndex = 0;
    [XmlAttribute("Percent")]
    public int Percent = 0;
}

/// <summary>Names and values of item and growth properties, by property type.</summary>
public partial class DataManager
{
    Dictionary<int, AddtionProInfo> addtionPros;

    AddtionProInfo GetAddtionPro(int type)
    {
        if (addtionPros == null)
        {
            addtionPros = new Dictionary<int, AddtionProInfo>();
            AddtionProConfig config = LoadTable<AddtionProConfig>("AddtionPro") ?? new AddtionProConfig();
            for (int i = 0; i < config.pros.Count; i++)
                addtionPros[config.pros[i].Type] = config.pros[i];
        }
        AddtionProInfo info;
        return addtionPros.TryGetValue(type, out info) ? info : null;
    }

    public string GetAddtionProName(int type)
    {
        AddtionProInfo info = GetAddtionPro(type);
        return info == null ? string.Empty : GetString(info.NameIndex);
    }

    /// <summary>The value as shown: a percent type with decimals places ("1.5%" for 150 with 1), else the number.</summary>
    public string GetAddtionProValue(int type, int value, int decimals = 0)
    {
        AddtionProInfo info = GetAddtionPro(type);
        if (info != null && info.Percent == 1)
            return (value / 100f).ToString("F" + decimals) + "%";
        return value.ToString();
    }
}
