using System.Collections.Generic;

/// <summary>The main player's worn inscriptions and each inscription slot's upgrade level.</summary>
public partial class Player
{
    public Dictionary<EQUIP_MOYINPOS, MoYinData> MoYinEquips = new Dictionary<EQUIP_MOYINPOS, MoYinData>();
    /// <summary>Upgrade level by slot (EQUIP_MOYINPOS value); a slot not listed is level 0.</summary>
    public Dictionary<uint, uint> MoYinPosLv = new Dictionary<uint, uint>();

    public bool HaveMoYinEquipByPos(EQUIP_MOYINPOS pos)
    {
        return GetMoYinEquipmentByPos(pos) != null;
    }

    /// <summary>The inscription worn in the slot; null when it is empty.</summary>
    public MoYinData GetMoYinEquipmentByPos(EQUIP_MOYINPOS pos)
    {
        MoYinData md;
        return MoYinEquips.TryGetValue(pos, out md) ? md : null;
    }

    public uint GetMoYinPosLvByPos(uint pos)
    {
        uint lv;
        return MoYinPosLv.TryGetValue(pos, out lv) ? lv : 0;
    }
}
