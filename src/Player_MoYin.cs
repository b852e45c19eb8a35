using Games.LogicObj;
using System.Collections.Generic;

/// <summary>
/// The main player's inscriptions: the pieces worn by slot, and each slot's upgrade level (an
/// upgrade stays with the slot when the piece in it changes).
/// </summary>
public partial class Player
{
    public Dictionary<EQUIP_MOYINPOS, MoYinData> MoYinEquips = new Dictionary<EQUIP_MOYINPOS, MoYinData>();
    public Dictionary<uint, uint> MoYinPosLv = new Dictionary<uint, uint>();

    public bool HaveMoYinEquipByPos(EQUIP_MOYINPOS pos)
    {
        return MoYinEquips.ContainsKey(pos);
    }

    /// <summary>The piece worn in the slot; null when it is empty.</summary>
    public MoYinData GetMoYinEquipmentByPos(EQUIP_MOYINPOS pos)
    {
        MoYinData data;
        return MoYinEquips.TryGetValue(pos, out data) ? data : null;
    }

    /// <summary>The slot's upgrade level; 0 when never upgraded.</summary>
    public uint GetMoYinPosLvByPos(uint pos)
    {
        uint lv;
        return MoYinPosLv.TryGetValue(pos, out lv) ? lv : 0;
    }

    /// <summary>True when the item with this id is worn in a slot.</summary>
    public bool BInMoYinEquip(uint id)
    {
        foreach (MoYinData data in MoYinEquips.Values)
        {
            if (data.ID == id)
                return true;
        }
        return false;
    }
}
