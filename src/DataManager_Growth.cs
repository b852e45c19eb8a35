/// <summary>The elder, totem, growth and cross-server tables, loaded on first use, and their look-ups.</summary>
public partial class DataManager
{
    /// <summary>Text ids 900601 on name the knight titles.</summary>
    const int KnightText = 900600;

    ElderConfig _elderConfig;
    /// <summary>
    /// Each table property loads its XML table on first read and caches it; when LoadTable gives
    /// null, an empty config is cached in its place and the load is not tried again.
    /// </summary>
    public ElderConfig elderConfig { get { if (_elderConfig == null) _elderConfig = LoadTable<ElderConfig>("Elder") ?? new ElderConfig(); return _elderConfig; } }
    TotemConfig _totemConfig;
    public TotemConfig totemConfig { get { if (_totemConfig == null) _totemConfig = LoadTable<TotemConfig>("Totem") ?? new TotemConfig(); return _totemConfig; } }
    GrowthConfig _growthConfig;
    public GrowthConfig growthConfig { get { if (_growthConfig == null) _growthConfig = LoadTable<GrowthConfig>("Growth") ?? new GrowthConfig(); return _growthConfig; } }
    KFConfig _kfConfig;
    public KFConfig kfConfig { get { if (_kfConfig == null) _kfConfig = LoadTable<KFConfig>("KF") ?? new KFConfig(); return _kfConfig; } }

    public ElderInfo GetElderByEID(uint id)
    {
        // Every look-up here is a linear Find over the table's list: it returns the first matching
        // row, or the row type's default when nothing matches.
        return elderConfig.elders.Find(e => e.ElderID == id);
    }

    public TotemRuneInfo GetTotemRuneByIndex(int index)
    {
        return totemConfig.runes.Find(r => r.Index == index);
    }

    public WingSoulInfo GetWingSoulByID(uint id)
    {
        return growthConfig.wingSouls.Find(s => s.SoulID == id);
    }

    public RideGenieSoul GetRideSoulBySoulID(uint id)
    {
        return growthConfig.rideSouls.Find(s => s.SoulID == id);
    }

    public RideGenieSoul GetGenieSoulBySoulID(uint id)
    {
        return growthConfig.genieSouls.Find(s => s.SoulID == id);
    }

    public string GetGenieEvoName(int evoID)
    {
        GenieEvoInfo evo = growthConfig.genieEvos.Find(e => e.ID == evoID);
        // A missing evolution gives an empty name without any text look-up.
        return evo == null ? string.Empty : GetString(evo.NameIndex);
    }

    public PetGoodInfo GetPetGood(int index)
    {
        return growthConfig.petGoods.Find(g => g.GoodIndex == index);
    }

    public bool GameHaveThisPetGood(int index)
    {
        return GetPetGood(index) != null;
    }

    /// <summary>The model's asset name; empty when the table has none.</summary>
    public string GetModelName(int modelID)
    {
        ModelInfo model = growthConfig.models.Find(m => m.ID == modelID);
        return model == null ? string.Empty : model.Name;
    }

    public PetTalentInfo GetPetTalent(uint id)
    {
        return growthConfig.talents.Find(t => t.TalentID == id);
    }

    /// <summary>The name with its knight title in front; the plain name without one.</summary>
    public string GetPlayerNameWithKnigt(string name, int knight)
    {
        // For example, knight 3 reads text KnightText + 3, which is 900603, and gives
        // "[title]name"; zero or a negative knight leaves the name bare.
        return knight > 0 ? "[" + GetString(KnightText + knight) + "]" + name : name;
    }
}
