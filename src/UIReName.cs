/// <summary>The rename window: what it renames (openType) and the character's id.</summary>
public class UIReName : UIWindow
{
    public static uint checkID = 0;
    public static ReNameType openType = ReNameType.PlayerName;
}

/// <summary>What the rename window renames.</summary>
public enum ReNameType
{
    PlayerName = 0,
}
