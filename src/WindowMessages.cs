using ProtoBuf;

/// <summary>Teleport into a secret realm: type is the realm's script id.</summary>
[ProtoContract]
public class MSGC2S_MISC_CHUANSONG
{
    [ProtoMember(1)] public int type;
}

/// <summary>Reclaim missed rewards: type 1 with gold, 2 with gems.</summary>
[ProtoContract]
public class MSGC2S_RETRIEVE_GETREWARD
{
    [ProtoMember(1)] public int seqid;
    [ProtoMember(2)] public int type;
    [ProtoMember(3)] public int count;
}

/// <summary>Appoint a guild member to a post.</summary>
[ProtoContract]
public class MSGC2S_FAMILY_APPOINJOB
{
    [ProtoMember(1)] public uint roleid;
    [ProtoMember(2)] public uint jobid;
}

/// <summary>World boss damage: the ranking, highest first, and the player's own damage.</summary>
[ProtoContract]
public class MSGS2C_LEADERWAR_HURTINFO
{
    [ProtoMember(1)] public LeaderWarHurtData[] data;
    [ProtoMember(2)] public ulong self_damageoutput_value;
}

[ProtoContract]
public class LeaderWarHurtData
{
    [ProtoMember(1)] public uint roleid;
    [ProtoMember(2)] public ulong damageoutput_value;
}
