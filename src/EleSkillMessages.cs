using ProtoBuf;

/// <summary>Element skills: msgtype picks the kind (1 inlay, 2 decompose, 3 remove, 4 intensify, 5 new rune, 6 skill active).</summary>
[ProtoContract]
public class MSGS2C_ELESKILL
{
    [ProtoMember(1)] public int msgtype;
}

/// <summary>The rune runeid now sits in slot pos of the skill.</summary>
[ProtoContract]
public class MSGS2C_ELESKILL_INLAY
{
    [ProtoMember(1)] public int msgtype;
    [ProtoMember(2)] public int skillid;
    [ProtoMember(3)] public int pos;
    [ProtoMember(4)] public uint runeid;
}

/// <summary>Runes decomposed for value essence; runeid names one when not 0.</summary>
[ProtoContract]
public class MSGS2C_ELESKILL_DECOMPOSE
{
    [ProtoMember(1)] public int msgtype;
    [ProtoMember(2)] public uint runeid;
    [ProtoMember(3)] public int value;
}

/// <summary>Slot pos of the skill is empty again; its rune is back in the bag.</summary>
[ProtoContract]
public class MSGS2C_ELESKILL_REMOVE
{
    [ProtoMember(1)] public int msgtype;
    [ProtoMember(2)] public int skillid;
    [ProtoMember(3)] public int pos;
}

[ProtoContract]
public class MSGS2C_ELESKILL_INTENSIFY
{
    [ProtoMember(1)] public int msgtype;
    [ProtoMember(2)] public uint runeid;
    [ProtoMember(3)] public int level;
}

/// <summary>A new rune in the bag: its own id, its table index and level.</summary>
[ProtoContract]
public class MSGS2C_ELESKILL_GETRUNE
{
    [ProtoMember(1)] public int msgtype;
    [ProtoMember(2)] public uint runeid;
    [ProtoMember(3)] public int index;
    [ProtoMember(4)] public int level;
}

[ProtoContract]
public class MSGS2C_ELESKILL_ACTIVE
{
    [ProtoMember(1)] public int msgtype;
    [ProtoMember(2)] public int skillid;
}
