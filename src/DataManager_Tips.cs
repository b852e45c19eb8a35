using Games;
using Games.GlobeDefine;
using Games.ProtoTable;
using System.Collections.Generic;

/// <summary>The tables the goods tips read, loaded on first use.</summary>
public partial class DataManager
{
    FashionConfig _fashionConfig;
    MoYinSuitConfig _moYinSuitConfig;
    MolingConfig _molingConfig;
    YsSkillRuneUpGradeConfig _ysRuneUpConfig;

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
