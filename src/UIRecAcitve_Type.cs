/// <summary>The pages of the recharge promotions window; a go-way's SpecialType names one by its value.</summary>
public enum UIRecAcitve_Type
{
    NULL = 0,
    DayCumulative = 1,
    CumulativeRecharge = 2,
    DayCost = 3,
    TotalCost = 4,
    RechargeRankA = 5,
    CostRankActive = 6,
    RevelryActive = 7,
    FriendRebate = 8,
    Rollover = 9,
}
