public partial class Player
{
    /// <summary>The name the player is shown by.</summary>
    public string DisName = string.Empty;
}
