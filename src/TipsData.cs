using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>Data/Property.xml: each property type's name (text id), whether its value is a percent (of
/// 10000), how it reads (a text with {0} for the value) and what a point of it scores.</summary>
[XmlRoot("Properties")]
public class PropertyConfig
{
    [XmlElement("Property")]
    public List<PropertyInfo> props = new List<PropertyInfo>();
}

public class PropertyInfo
{
    [XmlAttribute("Type")]
    public int Type = 0;
    [XmlAttribute("Name")]
    public int NameIndex = 0;
    [XmlAttribute("Percent")]
    public int Percent = 0;
    [XmlAttribute("Text")]
    public int TextID = 0;
    [XmlAttribute("Score")]
    public float Score = 0;
}

namespace Games.GlobeDefine
{
    /// <summary>Data/Fashion.xml: the fashions, each made from a goods row.</summary>
    [XmlRoot("Fashions")]
    public class FashionConfig
    {
        [XmlElement("Fashion")]
        public List<FashionInfo> fashions = new List<FashionInfo>();
    }

    /// <summary>A fashion: its goods row, the EXP bonus (%) it gives and what each star adds.</summary>
    public class FashionInfo
    {
        [XmlAttribute("ID")]
        public uint ID = 0;
        [XmlAttribute("Goods")]
        public int GoodIndex = 0;
        [XmlAttribute("Exp")]
        public int Exp = 0;
        [XmlElement("Star")]
        public List<FashionStar> stars = new List<FashionStar>();

        /// <summary>Null when the fashion has no such star.</summary>
        public FashionStar GetStar(int star)
        {
            return stars.Find(s => s.Star == star);
        }
    }

    public class FashionStar
    {
        [XmlAttribute("Star")]
        public int Star = 0;
        [XmlAttribute("Desc")]
        public int DescID = 0;

        /// <summary>A line "★N: what it adds", green for a star the player has, grey for the next one.</summary>
        public string GetDesc(bool bHave)
        {
            DataManager data = UnitySingleton<DataManager>.Instance;
            return MyColor.SetColor(string.Format(data.GetString(160627), Star, data.GetString(DescID)), bHave ? EMyColor.Green : EMyColor.GRAY) + "\n";
        }
    }

    /// <summary>Data/YsSkillRuneUpGrade.xml: rune stone upgrades by quality.</summary>
    [XmlRoot("YsSkillRuneUpGrade")]
    public class YsSkillRuneUpGradeConfig
    {
        [XmlElement("Quality")]
        public List<YsSkillRuneInfoUpGrade> qualities = new List<YsSkillRuneInfoUpGrade>();
    }

    /// <summary>The rune stone upgrades of a quality, by rune level.</summary>
    public class YsSkillRuneInfoUpGrade
    {
        [XmlAttribute("Quality")]
        public int Quality = 0;
        [XmlElement("Lv")]
        public List<YsSkillRuneUpInfo> levels = new List<YsSkillRuneUpInfo>();

        /// <summary>Null when the quality has no such level.</summary>
        public YsSkillRuneUpInfo GetUpInfoByLv(int lv)
        {
            return levels.Find(l => l.Lv == lv);
        }
    }

    public class YsSkillRuneUpInfo
    {
        [XmlAttribute("Lv")]
        public int Lv = 0;
        /// <summary>Rune dust its salvage gives.</summary>
        [XmlAttribute("Decompose")]
        public int Decompose = 0;
    }
}

namespace Games.ProtoTable
{
    /// <summary>Data/MoYinSuit.xml: the inscription sets.</summary>
    [XmlRoot("MoYinSuits")]
    public class MoYinSuitConfig
    {
        [XmlElement("Suit")]
        public List<MoYinSuitInfo> suits = new List<MoYinSuitInfo>();
    }

    /// <summary>An inscription set: its name text, the goods that make it up and the bonus of each tier (pieces worn).</summary>
    public class MoYinSuitInfo
    {
        [XmlAttribute("ID")]
        public int SuitID = 0;
        [XmlAttribute("Desc")]
        public int DesID = 0;
        [XmlElement("Piece")]
        public List<int> MoYinSuitInfoCompose = new List<int>();
        [XmlElement("Tier")]
        public List<MoYinSuitAdd> MoYinSuitInfoAddList = new List<MoYinSuitAdd>();
    }

    public class MoYinSuitAdd
    {
        /// <summary>Pieces worn that the tier needs.</summary>
        [XmlAttribute("Count")]
        public int Count = 0;
        [XmlElement("Property")]
        public List<PropertyBase> Property = new List<PropertyBase>();
    }
}

namespace Games
{
    /// <summary>Data/Moling.xml: the molings.</summary>
    [XmlRoot("Molings")]
    public class MolingConfig
    {
        [XmlElement("Moling")]
        public List<MolDInfo> molings = new List<MolDInfo>();
    }

    /// <summary>A moling: its goods row (Index), name text, quality, where it is worn (0: the mol) and its levels.</summary>
    public class MolDInfo
    {
        [XmlAttribute("Index")]
        public int Index = 0;
        [XmlAttribute("TextName")]
        public int TextNameIndex = 0;
        [XmlAttribute("Quality")]
        public int Quality = 0;
        [XmlAttribute("EquipType")]
        public int MolEquipType = 0;
        /// <summary>Text id of the note under its properties; 0 for none.</summary>
        [XmlAttribute("Desc")]
        public int LabDesc = 0;
        [XmlElement("Level")]
        public List<MolLevelInfo> levels = new List<MolLevelInfo>();

        /// <summary>Null when the moling has no such level.</summary>
        public MolLevelInfo GetLevelInfo(int level)
        {
            return levels.Find(l => l.Level == level);
        }
    }

    /// <summary>A moling's level: its properties and the EXP another moling gets by swallowing it.</summary>
    public class MolLevelInfo
    {
        [XmlAttribute("Lv")]
        public int Level = 0;
        [XmlAttribute("SwallowExp")]
        public int swallowExp = 0;
        [XmlElement("Prop")]
        public List<PropertyBase> propList = new List<PropertyBase>();
    }
}
