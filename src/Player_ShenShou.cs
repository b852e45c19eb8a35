using System.Collections.Generic;

/// <summary>
/// The main player's divine beasts by beast id, the beast bag, and how many beasts may assist in
/// battle at once.
/// </summary>
public partial class Player
{
    public Dictionary<int, ShenShouServerInfo> ssInfos = new Dictionary<int, ShenShouServerInfo>();
    public List<SSEquipServer> ssBag = new List<SSEquipServer>();
    public int SSZZMaxNum = 2;

    /// <summary>The beast's state; null when the player has none for it.</summary>
    public ShenShouServerInfo GetSSInfos(int id)
    {
        ShenShouServerInfo info;
        return ssInfos.TryGetValue(id, out info) ? info : null;
    }

    public List<SSEquipServer> GetSSBagInfo()
    {
        return ssBag;
    }

    /// <summary>Every piece any beast wears.</summary>
    public List<SSEquipServer> GetALLSSUseEq()
    {
        List<SSEquipServer> list = new List<SSEquipServer>();
        foreach (ShenShouServerInfo info in ssInfos.Values)
            list.AddRange(info.dicEquip.Values);
        return list;
    }

    /// <summary>The worn piece with this item id; null when no beast wears it.</summary>
    public SSEquipServer GetSSUseEqInfoByID(int id)
    {
        return GetALLSSUseEq().Find(x => x.EquipID == id);
    }

    /// <summary>True when as many beasts assist as there are places.</summary>
    public bool SSZZIsFull
    {
        get
        {
            int assistCount = 0;
            foreach (ShenShouServerInfo info in ssInfos.Values)
                if (info.isUse == 1)
                    assistCount++;
            return assistCount >= SSZZMaxNum;
        }
    }

    /// <summary>Beast bag pieces of the fusion set's quality and step that are not put in yet.</summary>
    public List<SSEquipServer> GetSSEquipFoundryList(Dictionary<int, SSEquipServer> upList, SSHeChengSetInfo setInfo)
    {
        List<SSEquipServer> list = new List<SSEquipServer>();
        if (setInfo == null)
            return list;
        for (int i = 0; i < ssBag.Count; i++)
        {
            GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods((int)ssBag[i].baseIndex);
            if (gd != null && gd.Quality == setInfo.Quality && gd.StepLv == setInfo.StepLv && !upList.ContainsValue(ssBag[i]))
                list.Add(ssBag[i]);
        }
        return list;
    }
}
