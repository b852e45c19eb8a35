using System.Collections.Generic;
using ProtoBuf;

/// <summary>Devil seal: msgtype picks the kind (1 level-up, 2 use, 3 info).</summary>
[ProtoContract]
public class MSGS2C_SEAL
{
    [ProtoMember(1)] public int msgtype;
}

/// <summary>A seal's level.</summary>
[ProtoContract]
public class SealInfo
{
    [ProtoMember(1)] public int sealid;
    [ProtoMember(2)] public int level;
}

[ProtoContract]
public class MSGS2C_SEAL_ACTIVATE
{
    [ProtoMember(1)] public int msgtype;
    [ProtoMember(2)] public int sealid;
    [ProtoMember(3)] public int level;
}

[ProtoContract]
public class MSGS2C_SEAL_USE
{
    [ProtoMember(1)] public int msgtype;
    [ProtoMember(2)] public int sealid;
}

/// <summary>Every seal the player has, and the one in use.</summary>
[ProtoContract]
public class MSGS2C_SEAL_INFO
{
    [ProtoMember(1)] public int msgtype;
    [ProtoMember(2)] public int useid;
    [ProtoMember(3)] public List<SealInfo> data = new List<SealInfo>();
}
