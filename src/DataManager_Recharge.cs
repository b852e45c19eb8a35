using System.Collections.Generic;
using GameUtils;

/// <summary>The points event (kept from MSGS2C_MC_AQUEST_LIST) and its task table.</summary>
public partial class DataManager
{
    public List<RewardServerList> SerRewardList = new List<RewardServerList>();
    public List<ActiveServerList> SerActiveList = new List<ActiveServerList>();
    public int nCurTotalPoint;
    public uint nStartTime;
    public uint nEndTime;

    RevelryActivTable _revelryActives;
    RevelryActivTable revelryActives { get { if (_revelryActives == null) _revelryActives = LoadTable<RevelryActivTable>("RevelryActive") ?? new RevelryActivTable(); return _revelryActives; } }

    public bool FunctionCanUse(int id)
    {
        return FunctionCanUse(id, false);
    }

    /// <summary>The tier of that target, or null.</summary>
    public RewardServerList GetSRewardListByPoint(int point)
    {
        return SerRewardList.Find(r => r.nTargetPoint == point);
    }

    /// <summary>The task row of that activity type, or null.</summary>
    public RevelryActiv GetReActInfosByID(int type)
    {
        return revelryActives.rows.Find(r => r.ID == type);
    }
}
