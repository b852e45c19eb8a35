using ProtoBuf;

namespace scprotocol
{
    /// <summary>A cumulative recharge (or cost) tier: its id, the amount it needs, five goods (the received lists replace the five blanks), flag 1 once claimed.</summary>
    [ProtoContract]
    public class AccumulateInfo
    {
        [ProtoMember(1)] public int nID;
        [ProtoMember(2)] public uint nNeedRecharge;
        [ProtoMember(3)] public int flag;
        [ProtoMember(4, OverwriteList = true)] public uint[] nGoodsIndex = new uint[5];
        [ProtoMember(5, OverwriteList = true)] public int[] nGoodsCount = new int[5];
    }

    /// <summary>A single recharge tier, told apart by its gem amount; remaincount is the claims left.</summary>
    [ProtoContract]
    public class SingleRechargeInfo
    {
        [ProtoMember(1)] public int gem;
        [ProtoMember(2)] public int remaincount;
        [ProtoMember(3)] public ServerGoods[] goods = new ServerGoods[0];
    }
}
