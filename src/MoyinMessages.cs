using ProtoBuf;

/// <summary>Upgrades an inscription slot one level; type is the slot (EQUIP_MOYINPOS).</summary>
[ProtoContract]
public class MSGC2S_MOYIN_STRENGTHENING
{
    [ProtoMember(1)]
    public int type;
}

/// <summary>Decomposes the bag inscriptions with these ids into inscription gold.</summary>
[ProtoContract]
public class MSGC2S_MOYIN_AUTO_DECOMPOSITIOND
{
    [ProtoMember(1)]
    public int sum;
    [ProtoMember(2)]
    public uint[] data;
}
