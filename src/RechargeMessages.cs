using ProtoBuf;

// Recharge promotions and invitation-code messages.

/// <summary>Asks for the cumulative recharge info: nType 1 daily, 0 total.</summary>
[ProtoContract]
public class MSGC2S_PRE_QUESTCUMURECHARGEINFO { [ProtoMember(1)] public int nType; }

/// <summary>Asks for the cumulative cost info: nType 1 daily, 0 total.</summary>
[ProtoContract]
public class MSGC2S_PRE_QUESTCUMUCOSTINFO { [ProtoMember(1)] public int nType; }

/// <summary>The server's cumulative recharge (bCost false) or cost tiers and the amount reached: nType 1 daily, 0 total.</summary>
[ProtoContract]
public class MSGS2C_PRE_CUMUINFO
{
    [ProtoMember(1)] public int nType;
    [ProtoMember(2)] public bool bCost;
    [ProtoMember(3)] public uint nCurValue;
    [ProtoMember(4)] public scprotocol.AccumulateInfo[] data = new scprotocol.AccumulateInfo[0];
}

/// <summary>Claims a points-event tier by its target points.</summary>
[ProtoContract]
public class MSGC2S_MC_AQUEST_GETREWARD { [ProtoMember(1)] public int nTargetPoint; }

[ProtoContract]
public class MSGC2S_CFG_GETCUMURECHARGEREWARD { [ProtoMember(1)] public int nID; }

[ProtoContract]
public class MSGC2S_MC_RECHARGEGIVE_GETREWARD { [ProtoMember(1)] public int gem; }

[ProtoContract]
public class MSGC2S_INVITECODE_BIND { [ProtoMember(1)] public string invitecode; }

[ProtoContract]
public class MSGC2S_INVITECODE_GETREWARD { [ProtoMember(1)] public int seqid; }

/// <summary>One goods of a reward.</summary>
[ProtoContract]
public class ServerGoods
{
    [ProtoMember(1)] public int nGoodsIndex;
    [ProtoMember(2)] public int nGoodsNum;
}

/// <summary>A points-event reward tier; isGet 1 once claimed.</summary>
[ProtoContract]
public class RewardServerList
{
    [ProtoMember(1)] public int nTargetPoint;
    [ProtoMember(2)] public int isGet;
    [ProtoMember(3)] public ServerGoods[] serverGoods = new ServerGoods[0];
}

/// <summary>A points-event task: its activity type, points per completion and today's count.</summary>
[ProtoContract]
public class ActiveServerList
{
    [ProtoMember(1)] public int type;
    [ProtoMember(2)] public int nPerPoint;
    [ProtoMember(3)] public int nCurCount;
    [ProtoMember(4)] public int nDayCount;
}

/// <summary>The points event: its span in seconds, the points reached, the tiers and the tasks.</summary>
[ProtoContract]
public class MSGS2C_MC_AQUEST_LIST
{
    [ProtoMember(1)] public uint nStartTime;
    [ProtoMember(2)] public uint nEndTime;
    [ProtoMember(3)] public int nCurTotalPoint;
    [ProtoMember(4)] public RewardServerList[] rewards = new RewardServerList[0];
    [ProtoMember(5)] public ActiveServerList[] actives = new ActiveServerList[0];
}

/// <summary>A points-event tier was claimed.</summary>
[ProtoContract]
public class MSGS2C_MC_AQUEST_GETREWARD { [ProtoMember(1)] public int nTargetPoint; }

/// <summary>Card-flip counts: flips done and allowed, cards on the table, buys left and their price.</summary>
[ProtoContract]
public class MSGS2C_MC_FFZ_COUNT
{
    [ProtoMember(1)] public int nCurCount;
    [ProtoMember(2)] public int nMaxCount;
    [ProtoMember(3)] public int nCardNum;
    [ProtoMember(4)] public int nCanBuyCount;
    [ProtoMember(5)] public int nBuyCost;
    [ProtoMember(6)] public int nRechargeAddCount;
}

/// <summary>A turned card: its 1-based position and the goods under it.</summary>
[ProtoContract]
public class RollServerCards
{
    [ProtoMember(1)] public int position;
    [ProtoMember(2)] public int nGoodsIndex;
    [ProtoMember(3)] public int nGoodsCount;
}

[ProtoContract]
public class MSGS2C_MC_FFZ_RECEIVE
{
    [ProtoMember(1)] public int num;
    [ProtoMember(2)] public RollServerCards[] data = new RollServerCards[0];
}

/// <summary>A goods of the card-flip prize list.</summary>
[ProtoContract]
public class RollServerGoods
{
    [ProtoMember(1)] public int nGoodsIndex;
    [ProtoMember(2)] public int nGoodsCount;
}

[ProtoContract]
public class MSGS2C_MC__FFZ_GOODS_SHOW
{
    [ProtoMember(1)] public int num;
    [ProtoMember(2)] public RollServerGoods[] data = new RollServerGoods[0];
}

/// <summary>A card-flip cumulative reward: the flips it needs, its goods, ucIsGet 1 once claimed.</summary>
[ProtoContract]
public class RollServerAward
{
    [ProtoMember(1)] public int nCount;
    [ProtoMember(2)] public byte ucIsGet;
    [ProtoMember(3)] public int nGoodsIndex;
    [ProtoMember(4)] public int nGoodsCount;
}

[ProtoContract]
public class MSGS2C_MC__FFZ_CUMU_REWARD
{
    [ProtoMember(1)] public uint nStartTime;
    [ProtoMember(2)] public uint nEndTime;
    [ProtoMember(3)] public int num;
    [ProtoMember(4)] public RollServerAward[] data = new RollServerAward[0];
}

/// <summary>The player's own invitation code, the code bound and how many friends used the own code.</summary>
[ProtoContract]
public class MSGS2C_INVITECODE_INFO
{
    [ProtoMember(1)] public string szSelfInviteCode;
    [ProtoMember(2)] public string szBindInviteCode;
    [ProtoMember(3)] public int num;
}

[ProtoContract]
public class MSGS2C_INVITECODE_BINDRESULT { [ProtoMember(1)] public string szBindInviteCode; }

/// <summary>An invitation or rebate reward: its seqid and state (1 claimed).</summary>
[ProtoContract]
public class MyFriendsRebateInfo
{
    [ProtoMember(1)] public int seqid;
    [ProtoMember(2)] public int state;
}

[ProtoContract]
public class MSGS2C_INVITECODE_REWARDLIST
{
    [ProtoMember(1)] public int num;
    [ProtoMember(2)] public MyFriendsRebateInfo[] data = new MyFriendsRebateInfo[0];
}

/// <summary>The friends' rebate rewards the player has.</summary>
[ProtoContract]
public class MSGS2C_INVITECODE_ADDREWARD
{
    [ProtoMember(1)] public int num;
    [ProtoMember(2)] public MyFriendsRebateInfo[] data = new MyFriendsRebateInfo[0];
}

[ProtoContract]
public class MSGS2C_INVITECODE_GETREWARDRESULT { [ProtoMember(1)] public int seqid; }

/// <summary>A recharge or cost ranking: names and amounts, best first.</summary>
[ProtoContract]
public class MSGS2C_PRE_RANKLIST
{
    [ProtoMember(1)] public string[] names = new string[0];
    [ProtoMember(2)] public uint[] values = new uint[0];
}

/// <summary>The player's rank (0 none) and whether its reward is claimed.</summary>
[ProtoContract]
public class MSGS2C_PRE_MYRANKREWARD
{
    [ProtoMember(1)] public int nRank;
    [ProtoMember(2)] public byte ucIsGet;
}
