/// <summary>
/// Holds the main player from data initialisation on.
/// </summary>
public partial class PlayerManager : UnitySingleton<PlayerManager>, IManager
{
    public Player MainPlayer = new Player();
}
