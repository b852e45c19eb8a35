/// <summary>The main player's role id.</summary>
public partial class PlayerManager
{
    public uint MainPlayerID;
}
