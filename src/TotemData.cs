using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>Data/Totem.xml: the totem runes with their levels and fusion costs, and the sigil shop.</summary>
[XmlRoot("Totem")]
public class TotemConfig
{
    [XmlElement("Rune")]
    public List<TotemRuneInfo> runes = new List<TotemRuneInfo>();
    [XmlElement("Exchange")]
    public List<TotemExchange> exchanges = new List<TotemExchange>();
}

/// <summary>A totem rune: name (text id), quality, icon, its levels, what fusing it costs, and the goods the no-rune tip shows.</summary>
public class TotemRuneInfo
{
    [XmlAttribute("Index")]
    public int Index = 0;
    [XmlAttribute("Name")]
    public int NameIndex = 0;
    [XmlAttribute("Quality")]
    public int Quality = 0;
    [XmlAttribute("Icon")]
    public string iconName = string.Empty;
    [XmlAttribute("NoTotemTip")]
    public int NoTotemTipIndex = 0;
    [XmlElement("Level")]
    public List<RuneLevelInfo> levels = new List<RuneLevelInfo>();
    [XmlElement("Cost")]
    public List<TotemCurrency> makeCost = new List<TotemCurrency>();

    public string GetName()
    {
        return UnitySingleton<DataManager>.Instance.GetString(NameIndex);
    }

    public string GetNameWithQuality()
    {
        return MyColor.GetColor(GetName(), (EMyColor)Quality);
    }

    public RuneLevelInfo GetRuneLevelInfo(int lv)
    {
        for (int i = 0; i < levels.Count; i++)
            if (levels[i].Lv == lv)
                return levels[i];
        return null;
    }
}

/// <summary>A rune level: its properties and the rune essence the next level costs (0 at the top).</summary>
public class RuneLevelInfo
{
    [XmlAttribute("Lv")]
    public int Lv = 0;
    [XmlAttribute("NextExp")]
    public uint nextExp = 0;
    [XmlElement("Pro")]
    public List<PropertyBase> proList = new List<PropertyBase>();
}

/// <summary>A sigil shop row: the rune (by index), its price and the floor it needs.</summary>
public class TotemExchange
{
    [XmlAttribute("Index")]
    public int Index = 0;
    [XmlAttribute("Price")]
    public int Price = 0;
    [XmlAttribute("OpenLayer")]
    public int OpenLayer = 0;
}

/// <summary>A currency cost of a fusion (CostType an EMoneyList).</summary>
public class TotemCurrency
{
    [XmlAttribute("Type")]
    public int CostType = 0;
    [XmlAttribute("Value")]
    public uint CostValue = 0;
}
