using System.Collections.Generic;
using ProtoBuf;

/// <summary>Cross-server quiz: msgtype picks the kind (1 rank list, 2 own info, 3 question, 4 support rate, 5 answer taken).</summary>
[ProtoContract]
public class MSGS2C_MSERVERANSWER
{
    [ProtoMember(1)] public int msgtype;
}

/// <summary>One row of the quiz rank list.</summary>
[ProtoContract]
public class MServerAnswerRank
{
    [ProtoMember(1)] public int rank;
    [ProtoMember(2)] public string name;
    [ProtoMember(3)] public int score;
}

[ProtoContract]
public class MSGS2C_MSERVERANSWER_RANKLIST
{
    [ProtoMember(1)] public int msgtype;
    [ProtoMember(2)] public List<MServerAnswerRank> data = new List<MServerAnswerRank>();
}

/// <summary>The player's own quiz rank, score and gold won.</summary>
[ProtoContract]
public class MSGS2C_MSERVERANSWER_SELFINFO
{
    [ProtoMember(1)] public int msgtype;
    [ProtoMember(2)] public int selfrank;
    [ProtoMember(3)] public int score;
    [ProtoMember(4)] public int gold;
}

[ProtoContract]
public class MSGS2C_MSERVERANSWER_QUESTION
{
    [ProtoMember(1)] public int msgtype;
    [ProtoMember(2)] public int index;
    [ProtoMember(3)] public int questionid;
}

/// <summary>The share of players on each answer, in percent.</summary>
[ProtoContract]
public class MSGS2C_MSERVERANSWER_SUPPORT
{
    [ProtoMember(1)] public int msgtype;
    [ProtoMember(2)] public List<int> rate = new List<int>();
}
