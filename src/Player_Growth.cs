using System.Collections.Generic;

/// <summary>
/// The main player's elder scrolls, spirit (genie), wing and mount growth, equipment upgrade levels
/// and the floor reached in the thousand-floor tower.
/// </summary>
public partial class Player
{
    public List<int> OpenElders = new List<int>();
    public List<int> EquipElders = new List<int>();
    /// <summary>Enchant levels by elder, then by enchant.</summary>
    public Dictionary<int, Dictionary<int, int>> ElderEnchantLv = new Dictionary<int, Dictionary<int, int>>();
    public int GenieLevel = 0;
    public List<int> GenieEvoUnlocked = new List<int>();
    public Dictionary<uint, int> GenieSoulNum = new Dictionary<uint, int>();
    public Dictionary<uint, int> RideSoulNum = new Dictionary<uint, int>();
    public Dictionary<uint, uint> WingSoulUseNum = new Dictionary<uint, uint>();
    public int RideRank = 0;
    public int WingSystemUpLevel = 0;
    public int m_ThousandOverLayer = 0;
    /// <summary>Upgrade level of each equip position (1 is the weapon).</summary>
    public Dictionary<int, int> EquipUpgradeLv = new Dictionary<int, int>();

    public bool GetElderIsOpen(int elderID)
    {
        return OpenElders.Contains(elderID);
    }

    public bool GetElderIsEquip(int elderID)
    {
        return EquipElders.Contains(elderID);
    }

    public int GetElderEnchantLv(int elderID, int enchantID)
    {
        Dictionary<int, int> lvs;
        int lv;
        return ElderEnchantLv.TryGetValue(elderID, out lvs) && lvs.TryGetValue(enchantID, out lv) ? lv : 0;
    }

    public bool GenieEvoIsUnlock(int evoID)
    {
        return GenieEvoUnlocked.Contains(evoID);
    }

    public int GetGenieSoulNum(uint soulID)
    {
        int num;
        return GenieSoulNum.TryGetValue(soulID, out num) ? num : 0;
    }

    public int GetRideSoulNum(uint soulID)
    {
        int num;
        return RideSoulNum.TryGetValue(soulID, out num) ? num : 0;
    }

    public uint GetWingSoulUseNum(uint soulID)
    {
        uint num;
        return WingSoulUseNum.TryGetValue(soulID, out num) ? num : 0;
    }

    public int GetMyRideRank()
    {
        return RideRank;
    }

    /// <summary>True when a weapon is worn and its position is upgraded to lv or more.</summary>
    public bool GetMyWeaponEquipIsUpgradeLevel(int lv)
    {
        return GetEquipment(1) != null && GetEquipUpgradeLv(1) >= lv;
    }

    /// <summary>True when armour is worn and every worn piece other than the weapon is upgraded to lv or more.</summary>
    public bool GetMyArmorEquipIsUpgradeLevel(int lv)
    {
        bool any = false;
        List<Goods> list = GetPackage(PackageTYPE.P_Equip);
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].PackegPos == 1)
                continue;
            if (GetEquipUpgradeLv(list[i].PackegPos) < lv)
                return false;
            any = true;
        }
        return any;
    }

    int GetEquipUpgradeLv(int pos)
    {
        int lv;
        return EquipUpgradeLv.TryGetValue(pos, out lv) ? lv : 0;
    }
}
