using System.Collections.Generic;

/// <summary>The main player's fight properties, by property id, as the server's player data gives them.</summary>
public partial class Player
{
    public Dictionary<int, int> fightProperty = new Dictionary<int, int>();
    /// <summary>The properties the server gives as fractions (0.125 for 12.5%).</summary>
    public Dictionary<int, float> fightPropertyF = new Dictionary<int, float>();

    public int GetPlayerFightProperty(int id)
    {
        int value;
        return fightProperty.TryGetValue(id, out value) ? value : 0;
    }

    public float GetPlayerFightPropertyF(int id)
    {
        float value;
        return fightPropertyF.TryGetValue(id, out value) ? value : 0f;
    }
}
