using System.Collections.Generic;
using ProtoBuf;

/// <summary>Pokedex: msgtype picks the kind (1 level-up, 2 exchange bought, 3 decomposed, 4 stage, 5 exchange counts).</summary>
[ProtoContract]
public class MSGS2C_POKEDEX
{
    [ProtoMember(1)] public int msgtype;
}

[ProtoContract]
public class MSGS2C_POKEDEX_LEVELUP
{
    [ProtoMember(1)] public int msgtype;
    [ProtoMember(2)] public int id;
    [ProtoMember(3)] public int level;
}

/// <summary>How often an exchange of the pokedex shop was bought.</summary>
[ProtoContract]
public class PokedexBuyInfo
{
    [ProtoMember(1)] public int id;
    [ProtoMember(2)] public int count;
}

[ProtoContract]
public class MSGS2C_POKEDEX_BUY
{
    [ProtoMember(1)] public int msgtype;
    [ProtoMember(2)] public int id;
    [ProtoMember(3)] public int count;
}

[ProtoContract]
public class MSGS2C_POKEDEX_STAGE
{
    [ProtoMember(1)] public int msgtype;
    [ProtoMember(2)] public int id;
    [ProtoMember(3)] public int stage;
}

[ProtoContract]
public class MSGS2C_POKEDEX_BUY_OPEN
{
    [ProtoMember(1)] public int msgtype;
    [ProtoMember(2)] public List<PokedexBuyInfo> data = new List<PokedexBuyInfo>();
}
