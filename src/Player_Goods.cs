using System.Collections.Generic;

/// <summary>
/// The main player's goods: a list of items per bag (worn equipment is the P_Equip bag, by equip
/// position), each bag's size, and the currencies other than money (pMoney) and gems (pGem).
/// </summary>
public partial class Player
{
    public Dictionary<PackageTYPE, List<Goods>> Packages = new Dictionary<PackageTYPE, List<Goods>>();
    public Dictionary<PackageTYPE, int> PackageMaxNum = new Dictionary<PackageTYPE, int>();
    /// <summary>Currency amounts by EMoneyList, for those not kept in pMoney and pGem.</summary>
    public Dictionary<EMoneyList, uint> Currencies = new Dictionary<EMoneyList, uint>();

    public List<Goods> GetPackage(PackageTYPE type)
    {
        List<Goods> list;
        if (!Packages.TryGetValue(type, out list))
        {
            list = new List<Goods>();
            Packages[type] = list;
        }
        return list;
    }

    public List<Goods> PackageMoYin
    {
        get { return GetPackage(PackageTYPE.P_MoYin); }
    }

    /// <summary>The item with this id in any bag or worn as an inscription; null when the player has none.</summary>
    public Goods GetGoods(uint id)
    {
        foreach (List<Goods> list in Packages.Values)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].ID == id)
                    return list[i];
            }
        }
        foreach (Goods worn in MoYinEquips.Values)
        {
            if (worn.ID == id)
                return worn;
        }
        return null;
    }

    /// <summary>How many of the goods the player's bag holds.</summary>
    public uint GetSameGoodsNum(int goodIndex)
    {
        uint num = 0;
        List<Goods> list = GetPackage(PackageTYPE.P_Bag);
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].GoodIndex == goodIndex)
                num += (uint)list[i].Amount;
        }
        return num;
    }

    /// <summary>True when the bag has as many items as places.</summary>
    public bool PackegIsFull(PackageTYPE type)
    {
        int max;
        return PackageMaxNum.TryGetValue(type, out max) && GetPackage(type).Count >= max;
    }

    /// <summary>The piece worn at the equip position; null when none is.</summary>
    public Goods GetEquipment(int equipPos)
    {
        List<Goods> list = GetPackage(PackageTYPE.P_Equip);
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].PackegPos == equipPos)
                return list[i];
        }
        return null;
    }
}
