/// <summary>
/// Kinds of asset bundle; each has its own name prefix (Helper.GetABFormat).
/// </summary>
public enum AssetType
{
    Base = 0,
    UI = 1,
    Model = 2,
    Texture = 3,
}
