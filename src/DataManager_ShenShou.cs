/// <summary>The divine beast table (Data/Dogz.xml), loaded on first use.</summary>
public partial class DataManager
{
    DogzConfig _dogzConfig;
    public DogzConfig dogzConfig { get { if (_dogzConfig == null) _dogzConfig = LoadTable<DogzConfig>("Dogz") ?? new DogzConfig(); return _dogzConfig; } }

    /// <summary>The beast's row; null when the table has none.</summary>
    public SSInfoThis GetOneSSInfo(int id)
    {
        return dogzConfig.dogzInfos.Find(x => x.id == id);
    }
}
