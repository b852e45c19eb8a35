using ProtoBuf;

/// <summary>Charm value: msgtype picks the kind (1 thumb-up, 2 flowers placed).</summary>
[ProtoContract]
public class MSGS2C_CHARM
{
    [ProtoMember(1)] public int msgtype;
}

[ProtoContract]
public class MSGS2C_CHARM_THUMB_UP
{
    [ProtoMember(1)] public int msgtype;
    [ProtoMember(2)] public int value;
}

/// <summary>Flowers placed on the player: type 1 bad ones, else good; value is the new charm.</summary>
[ProtoContract]
public class MSGS2C_PLACE_FLOWERS
{
    [ProtoMember(1)] public int msgtype;
    [ProtoMember(2)] public int type;
    [ProtoMember(3)] public int value;
}
