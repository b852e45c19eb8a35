namespace Games.LogicObj
{
    /// <summary>An inscription the main player wears: the item, kept in its slot (Player.MoYinEquips).</summary>
    public class MoYinData : Goods
    {
    }
}
