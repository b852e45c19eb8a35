using System;
using System.Collections.Generic;

/// <summary>The timed actives' next start and the bosses' server state.</summary>
public partial class ActiveManager
{
    /// <summary>Boss state by boss id, as the server's boss data says.</summary>
    public Dictionary<uint, BossServerInfo> bossServerData = new Dictionary<uint, BossServerInfo>();

    /// <summary>What the server said of the boss; a boss it said nothing of is up and not followed.</summary>
    public BossServerInfo GetBossServerData(uint bossID)
    {
        BossServerInfo info;
        if (!bossServerData.TryGetValue(bossID, out info))
        {
            info = new BossServerInfo();
            bossServerData[bossID] = info;
        }
        return info;
    }

    /// <summary>Seconds from the server time of day to the active's next start today; -1 when none is left today (or no such active).</summary>
    public int GetActiveNextTimeByDay(int activeID)
    {
        ActiveInfo info = UnitySingleton<DataManager>.Instance.GetActive(activeID);
        if (info == null)
            return -1;
        DateTime now = Helper.GetServerUTCTime((long)Global.ServerTime);
        int nowSec = (int)now.TimeOfDay.TotalSeconds;
        int next = -1;
        foreach (string t in info.Times.Split(','))
        {
            TimeSpan start;
            if (!TimeSpan.TryParse(t.Trim(), out start))
                continue;
            int left = (int)start.TotalSeconds - nowSec;
            if (left > 0 && (next < 0 || left < next))
                next = left;
        }
        return next;
    }
}
