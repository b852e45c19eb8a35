using ProtoBuf;

/// <summary>Inscription results: msgtype picks the kind (1 soul fed, 2 slot upgraded, 3 decomposed).</summary>
[ProtoContract]
public class MSGS2C_MOYIN
{
    [ProtoMember(1)] public int msgtype;
}

[ProtoContract]
public class MSGS2C_MOYIN_FEED_SOULING
{
    [ProtoMember(1)] public int msgtype;
}

[ProtoContract]
public class MSGS2C_MOYIN_QIANGHUA
{
    [ProtoMember(1)] public int msgtype;
}

/// <summary>The inscription experience the decomposed pieces gave.</summary>
[ProtoContract]
public class MSGS2C_MOYIN_DECOMPOSITION
{
    [ProtoMember(1)] public int msgtype;
    [ProtoMember(2)] public int addMoYinExp;
}
