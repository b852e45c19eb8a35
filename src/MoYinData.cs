/// <summary>An inscription worn in one of the main player's ten inscription slots.</summary>
public partial class MoYinData : Goods
{
}
