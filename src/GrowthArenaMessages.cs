using ProtoBuf;

/// <summary>Feeds a mount soul once.</summary>
[ProtoContract]
public class MSGC2S_RIDES_FEED_SOUL
{
    [ProtoMember(1)]
    public uint nSoulID;
}

/// <summary>Feeds a spirit (pet) soul once.</summary>
[ProtoContract]
public class MSGC2S_PET_FEED_SOUL
{
    [ProtoMember(1)]
    public uint nSoulID;
}

/// <summary>Feeds a wing soul once.</summary>
[ProtoContract]
public class MSGC2S_WING_FEED_SOUL
{
    [ProtoMember(1)]
    public uint nSoulID;
}

/// <summary>Buys a totem rune (by index) with sigils.</summary>
[ProtoContract]
public class MSGC2S_RUNE_EXCHANGE
{
    [ProtoMember(1)]
    public int nIndex;
}

/// <summary>Claims a cross-server arena daily target.</summary>
[ProtoContract]
public class MSGC2S_MSERVERARENA_DAYTARGET_REWARD
{
    [ProtoMember(1)]
    public int targetid;
}

/// <summary>Claims a cross-server arena honour tier.</summary>
[ProtoContract]
public class MSGC2S_MSERVERARENA_GETHONORREWARD
{
    [ProtoMember(1)]
    public int honortargetid;
}

/// <summary>Walks to a league-war NPC.</summary>
[ProtoContract]
public class MSGC2S_LEAGUE_WAR_MOVE_TO_NPC
{
    [ProtoMember(1)]
    public uint nNPCID;
}

/// <summary>A totem rune the player owns.</summary>
[ProtoContract]
public class MyTotemRuneInfo
{
    [ProtoMember(1)]
    public int TotemRuneID;
    [ProtoMember(2)]
    public int TotemRuneIndex;
    [ProtoMember(3)]
    public int TotemRuneLevel;
}

/// <summary>The player's progress on a cross-server arena daily target; isget not 0 once claimed.</summary>
[ProtoContract]
public class KFZCDayTarget
{
    [ProtoMember(1)]
    public int id;
    [ProtoMember(2)]
    public int curvalue;
    [ProtoMember(3)]
    public int isget;
}

/// <summary>A row of the cross-server top 100.</summary>
[ProtoContract]
public class KFZCWORLDTOP100
{
    [ProtoMember(1)]
    public int rank;
    [ProtoMember(2)]
    public string rolename;
    [ProtoMember(3)]
    public int occ;
    [ProtoMember(4)]
    public int occstage;
    [ProtoMember(5)]
    public ulong fightpower;
    [ProtoMember(6)]
    public string servername;
    [ProtoMember(7)]
    public int score;
}

/// <summary>A player's figures in a league battle.</summary>
[ProtoContract]
public class TradeBattleMInfo
{
    [ProtoMember(1)]
    public int rank;
    [ProtoMember(2)]
    public string szName;
    [ProtoMember(3)]
    public uint knight;
    [ProtoMember(4)]
    public uint kills;
    [ProtoMember(5)]
    public uint dies;
    [ProtoMember(6)]
    public uint assists;
}

/// <summary>A league-war NPC's health.</summary>
[ProtoContract]
public class TradeLeagueNpcState
{
    [ProtoMember(1)]
    public int nNPCID;
    [ProtoMember(2)]
    public ulong ulHP;
    [ProtoMember(3)]
    public ulong ulMaxHP;
}
