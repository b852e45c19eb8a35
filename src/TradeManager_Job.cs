/// <summary>The main player's post in the guild (3 is the leader).</summary>
public partial class TradeManager
{
    public int mainTradeJob;

    public int GetMianTradeJob()
    {
        return mainTradeJob;
    }
}
