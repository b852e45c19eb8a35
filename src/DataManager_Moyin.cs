/// <summary>The inscription table (Data/MoYin.xml), loaded on first use.</summary>
public partial class DataManager
{
    MoYinConfig _moYinConfig;
    public MoYinConfig moYinConfig
    {
        get
        {
            if (_moYinConfig == null)
                _moYinConfig = LoadTable<MoYinConfig>("MoYin") ?? new MoYinConfig();
            return _moYinConfig;
        }
    }

    /// <summary>The slot's upgrade config; one with pos 0 when the slot has none.</summary>
    public MoYinUpgradePosList GetMoYinPosConfigByPos(int pos)
    {
        for (int i = 0; i < moYinConfig.upgradePos.Count; i++)
        {
            if (moYinConfig.upgradePos[i].pos == pos)
                return moYinConfig.upgradePos[i];
        }
        return new MoYinUpgradePosList();
    }

    public MoYinUpgradePosUpInfoList GetMoYinPosConfigByPosLv(int pos, int lv)
    {
        return GetMoYinPosConfigByPos(pos).GetMoYinPosConfigByLv(lv);
    }

    /// <summary>The highest tier the summed slot level reaches, and in next the tier after it (NeedValue 0 for none).</summary>
    public UpgradeActCondition GetMoYinUpgradeAct(int sumLv, ref UpgradeActCondition next)
    {
        UpgradeActCondition cur = new UpgradeActCondition();
        next = new UpgradeActCondition();
        for (int i = 0; i < moYinConfig.upgradeAct.Count; i++)
        {
            UpgradeActCondition act = moYinConfig.upgradeAct[i];
            if (act.NeedValue <= sumLv)
            {
                if (act.NeedValue > cur.NeedValue)
                    cur = act;
            }
            else if (next.NeedValue == 0 || act.NeedValue < next.NeedValue)
                next = act;
        }
        return cur;
    }

}
