using System.Collections.Generic;

/// <summary>The pokedex exchange shop: how often each exchange was bought, by exchange id.</summary>
public partial class DataManager
{
    public Dictionary<int, int> PokedexDHInfo = new Dictionary<int, int>();

    /// <summary>The counts when the shop opens.</summary>
    public void InitPokedexDHInfo(MSGS2C_POKEDEX_BUY_OPEN data)
    {
        PokedexDHInfo.Clear();
        foreach (PokedexBuyInfo info in data.data)
            PokedexDHInfo[info.id] = info.count;
    }

    public void ChengePokedexDHInfo(MSGS2C_POKEDEX_BUY data)
    {
        PokedexDHInfo[data.id] = data.count;
    }
}
