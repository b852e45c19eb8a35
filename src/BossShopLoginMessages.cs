using ProtoBuf;

/// <summary>A country variable: the random bosses of maps 1002 and 1402 are up while theirs is above 0.</summary>
[ProtoContract]
public class MSGS2C_COUNTRY_GETVAR
{
    [ProtoMember(1)] public string szVarName;
    [ProtoMember(2)] public int nValue;
}

/// <summary>Claims the level fund's gems of a level.</summary>
[ProtoContract]
public class MSGC2S_MISC_REWARDLVFUND
{
    [ProtoMember(1)] public int nLevel;
}

/// <summary>Deletes a character on the character select screen.</summary>
[ProtoContract]
public class stLabelDeleteCharSelectUserCmd
{
    [ProtoMember(1)] public uint charid;
}

/// <summary>A row of the world boss damage result.</summary>
[ProtoContract]
public class worldBossResultInfo
{
    [ProtoMember(1)] public string szName;
    [ProtoMember(2)] public long damageoutput_value;
}

/// <summary>A flash-sale goods: prices, VIP need and stock left for the player and the server.</summary>
[ProtoContract]
public class SeckillMallGoods
{
    [ProtoMember(1)] public uint nGoodsIndex;
    [ProtoMember(2)] public int nGoodsCount;
    [ProtoMember(3)] public int nPriceType;
    [ProtoMember(4)] public uint nOrigPrice;
    [ProtoMember(5)] public uint nNowPrice;
    [ProtoMember(6)] public int nVipLimit;
    [ProtoMember(7)] public int nPlayerRemainCount;
    [ProtoMember(8)] public int nServerRemainCount;
}

/// <summary>A cloud-buy winner: who, when (seconds) and the big reward.</summary>
[ProtoContract]
public class CloudBuyLogInfo
{
    [ProtoMember(1)] public string rolename;
    [ProtoMember(2)] public uint rewardtime;
    [ProtoMember(3)] public uint speindex;
    [ProtoMember(4)] public long specount;
}

/// <summary>Who got how much of a red packet; IsBest for the biggest share.</summary>
[ProtoContract]
public class HongBaoGetInfo
{
    [ProtoMember(1)] public string name;
    [ProtoMember(2)] public int occ;
    [ProtoMember(3)] public uint occstage;
    [ProtoMember(4)] public uint value;
    [ProtoMember(5)] public bool IsBest;
}

/// <summary>A server of the server list: state (0 down for maintenance), sign (new, busy...) and the player's roles on it.</summary>
[ProtoContract]
public class ServerInfo
{
    [ProtoMember(1)] public int zoneid;
    [ProtoMember(2)] public string szName;
    [ProtoMember(3)] public int state;
    [ProtoMember(4)] public int sign;
    [ProtoMember(5)] public int userNum;
    /// <summary>The group of servers (the zone tab) it is listed under.</summary>
    [ProtoMember(6)] public int groupid;
}

/// <summary>A character of the account on the character select screen; reName 1 when it may be renamed.</summary>
[ProtoContract]
public class SelectUserInfo
{
    [ProtoMember(1)] public uint CharID;
    [ProtoMember(2)] public string CharName;
    [ProtoMember(3)] public int Level;
    [ProtoMember(4)] public int Occupation;
    [ProtoMember(5)] public int reName;
}

namespace scprotocol
{
    /// <summary>The gems of a level fund level the player has claimed, as the server's fund data lists them.</summary>
    [ProtoContract]
    public class LvFundGetedInfo
    {
        [ProtoMember(1)] public int nLevel;
        [ProtoMember(2)] public int nGem;
    }
}
