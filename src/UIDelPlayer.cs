/// <summary>The delete character dialog, as the character rows reach it: the character it asks about.</summary>
public class UIDelPlayer
{
    public static uint playerID = 0;
    public static string playerName = string.Empty;
}
