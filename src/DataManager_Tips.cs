using Games;
using Games.GlobeDefine;
using Games.ProtoTable;
using System.Collections.Generic;

/// <summary>The tables the goods tips read, loaded on first use.</summary>
public partial class DataManager
{
    Dictionary<int, PropertyInfo> propertyTable;
    FashionConfig _fashionConfig;
    MoYinSuitConfig _moYinSuitConfig;
    MolingConfig _molingConfig;
    YsSkillRuneUpGradeConfig _ysRuneUpConfig;

    PropertyInfo GetPropertyInfo(int type)
    {
        if (propertyTable == null)
        {
            propertyTable = new Dictionary<int, PropertyInfo>();
            PropertyConfig config = LoadTable<PropertyConfig>("Property") ?? new PropertyConfig();
            for (int i = 0; i < config.props.Count; i++)
                propertyTable[config.props[i].Type] = config.props[i];
        }
        PropertyInfo info;
        return propertyTable.TryGetValue(type, out info) ? info : null;
    }

    /// <summary>The property as it reads, e.g. "Attack +120"; the bare value for a type the table lacks.</summary>
    public string GetAddtionProFomatString(int type, int value)
    {
        PropertyInfo info = GetPropertyInfo(type);
        return info == null ? GetAddtionProName(type) + " +" + GetAddtionProValue(type, value, 1) : string.Format(GetString(info.TextID), value);
    }

    /// <summary>What the property adds to an item's score; 0 for a type the table lacks.</summary>
    public float GetPropertyScore(int type, int value)
    {
        PropertyInfo info = GetPropertyInfo(type);
        return info == null ? 0 : info.Score * value;
    }

    FashionConfig fashionConfig
    {
        get { if (_fashionConfig == null) _fashionConfig = LoadTable<FashionConfig>("Fashion") ?? new FashionConfig(); return _fashionConfig; }
    }

    /// <summary>The id of the fashion made from the goods; 0 when none is.</summary>
    public uint GetFashionIndex(int goodIndex)
    {
        FashionInfo info = fashionConfig.fashions.Find(f => f.GoodIndex == goodIndex);
        return info == null ? 0 : info.ID;
    }

    public FashionInfo GetFashion(uint id)
    {
        return fashionConfig.fashions.Find(f => f.ID == id);
    }

    public MoYinSuitInfo GetMoYinSuitInfoConfig(int suitID)
    {
        if (_moYinSuitConfig == null)
            _moYinSuitConfig = LoadTable<MoYinSuitConfig>("MoYinSuit") ?? new MoYinSuitConfig();
        return _moYinSuitConfig.suits.Find(s => s.SuitID == suitID);
    }

    /// <summary>The moling made from the goods row; null when it is no moling.</summary>
    public MolDInfo GetMolDInfo(int index)
    {
        if (_molingConfig == null)
            _molingConfig = LoadTable<MolingConfig>("Moling") ?? new MolingConfig();
        return _molingConfig.molings.Find(m => m.Index == index);
    }

    public YsSkillRuneInfoUpGrade GetYsSkillRuneUpInfoByQuailty(int quality)
    {
        if (_ysRuneUpConfig == null)
            _ysRuneUpConfig = LoadTable<YsSkillRuneUpGradeConfig>("YsSkillRuneUpGrade") ?? new YsSkillRuneUpGradeConfig();
        return _ysRuneUpConfig.qualities.Find(q => q.Quality == quality);
    }
}
