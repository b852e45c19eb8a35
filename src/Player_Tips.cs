using Games.LogicObj;
using System.Collections.Generic;

/// <summary>What the goods tips read of the main player: fashions, rune stones set in element skills, molings worn.</summary>
public partial class Player
{
    public FashionData fashionData = new FashionData();
    /// <summary>The element skill each rune stone is set in, by rune id.</summary>
    public Dictionary<int, int> YsRuneSkills = new Dictionary<int, int>();
    /// <summary>Ids of the molings worn on the mol.</summary>
    public List<int> MolEquipIDs = new List<int>();

    /// <summary>The element skill the rune stone is set in; 0 when it is in none.</summary>
    public int GetYsSkillIDbyRuneID(int runeID)
    {
        int skill;
        return YsRuneSkills.TryGetValue(runeID, out skill) ? skill : 0;
    }

    public bool MolingIsEquipOnMol(int molID)
    {
        return MolEquipIDs.Contains(molID);
    }
}
