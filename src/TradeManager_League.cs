using System.Collections.Generic;

/// <summary>League war: whether the player's league attacks (not 0) or defends, and the war NPCs' health.</summary>
public partial class TradeManager
{
    public int MyKFZAttackFlag = 0;
    public Dictionary<int, TradeLeagueNpcState> LeagueNpcStates = new Dictionary<int, TradeLeagueNpcState>();

    public TradeLeagueNpcState GetTradeLeagueNpcState(int npcID)
    {
        TradeLeagueNpcState state;
        return LeagueNpcStates.TryGetValue(npcID, out state) ? state : null;
    }
}
