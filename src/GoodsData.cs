using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>Data/Goods.xml: the goods table.</summary>
[XmlRoot("GoodsTable")]
public class GoodsConfig
{
    [XmlElement("Goods")]
    public List<GoodsData> goods = new List<GoodsData>();
}

/// <summary>
/// A row of the goods table: name, icon, quality, limits, and the fields of its kind (equipment,
/// rune stone, inscription, fashion, elder scroll, currency). Names and texts are text ids.
/// </summary>
public partial class GoodsData
{
    /// <summary>Text ids 532641 to 532650 name the inscription slots 1 to 10.</summary>
    const int MoYinPosNameText = 532640;

    [XmlAttribute("ID")]
    public int GoodIndex = 0;
    [XmlAttribute("TextName")]
    public int TextName = 0;
    /// <summary>Name with a {0} for the "+level" of an upgraded piece.</summary>
    [XmlAttribute("EquipLanID")]
    public int equipLanID = 0;
    [XmlAttribute("TypeName")]
    public int TypeName = 0;
    [XmlAttribute("Icon")]
    public string IconName = string.Empty;
    [XmlAttribute("Quality")]
    public int Quality = 0;
    [XmlAttribute("StepLv")]
    public int StepLv = 0;
    [XmlAttribute("StarLv")]
    public int StarLv = 0;
    [XmlAttribute("Desc")]
    public string DescString = string.Empty;
    /// <summary>Where to get it: UIGoodsWay entries, split on the full-width comma.</summary>
    [XmlAttribute("LinkList")]
    public string LinkListStr = string.Empty;
    [XmlAttribute("LevelLimit")]
    public int LevelLimit = 0;
    [XmlAttribute("OccLimit")]
    public int OccLimit = 0;
    [XmlAttribute("OccStagelimit")]
    public int OccStagelimit = 0;
    [XmlAttribute("EquipType")]
    public int EquipType = 0;
    [XmlAttribute("EquipPos")]
    public int EquipPos = 0;
    [XmlAttribute("IsFashion")]
    public int IsFashion = 0;
    [XmlAttribute("ElderScore")]
    public int ElderScore = 0;
    /// <summary>The EMoneyList this row stands for; 0 when it is no currency.</summary>
    [XmlAttribute("Currency")]
    public int Currency = 0;
    [XmlAttribute("YsRuneID")]
    public int YsRuneID = 0;
    [XmlAttribute("YsRuneLv")]
    public int YsRuneLv = 0;
    /// <summary>Inscription slot (EQUIP_MOYINPOS), 0 for other goods.</summary>
    [XmlAttribute("MoYinPos")]
    public int MoYinPosType = 0;
    [XmlAttribute("MoYinSuitID")]
    public int MoYinSuitID = 0;
    /// <summary>Inscription dust its salvage gives.</summary>
    [XmlAttribute("MoYinFJNum")]
    public int MoYinFJNum = 0;
    [XmlAttribute("MoYinBaseScore")]
    public int MoYinBaseScore = 0;
    /// <summary>Text id of how to get the inscription.</summary>
    [XmlAttribute("MoYinHQTJ")]
    public int MoYinHQTJ = 0;
    /// <summary>Properties shown for a table preview.</summary>
    [XmlElement("Add")]
    public List<PropertyBase> addInfo = new List<PropertyBase>();
    [XmlElement("Prop")]
    public List<PropertyBase> props = new List<PropertyBase>();

    Dictionary<int, PropertyBase> _additionIndex;
    /// <summary>The item's properties by type.</summary>
    [XmlIgnore]
    public Dictionary<int, PropertyBase> additionIndex
    {
        get
        {
            if (_additionIndex == null)
            {
                _additionIndex = new Dictionary<int, PropertyBase>();
                for (int i = 0; i < props.Count; i++)
                    _additionIndex[props[i].Type] = props[i];
            }
            return _additionIndex;
        }
    }

    /// <summary>The name, in its quality's colour when bColor.</summary>
    public string GetName(bool bColor)
    {
        string name = UnitySingleton<DataManager>.Instance.GetString(TextName);
        return bColor ? MyColor.GetColor(name, (EMyColor)Quality) : name;
    }

    /// <summary>The name in the colour of the given quality (an item's own quality addon).</summary>
    public string GetNameWithColor(int quality)
    {
        return MyColor.GetColor(UnitySingleton<DataManager>.Instance.GetString(TextName), (EMyColor)quality);
    }

    public string GetGoodsTypeName()
    {
        return TypeName > 0 ? UnitySingleton<DataManager>.Instance.GetString(TypeName) : string.Empty;
    }

    public string GetGoodsMoYinPosName()
    {
        return MoYinPosType > 0 ? UnitySingleton<DataManager>.Instance.GetString(MoYinPosNameText + MoYinPosType) : string.Empty;
    }
}
