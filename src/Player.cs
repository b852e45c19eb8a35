/// <summary>
/// The main player: the state the server's player data fills.
/// </summary>
public partial class Player
{
    public byte byLevel = 1;
    public byte byGender = 0;
    public byte byOccupation = 0;
    public byte m_btCamp = 0;
    public uint pMoney = 0;
    public uint pGem = 0;
    public uint duelHonour = 0;
    public uint PhyStrength = 0;
    public ulong LifeExp = 0;
    public uint Exploit = 0;
}
