/// <summary>The left-hand panel of the main screen, as the quiz info reaches it.</summary>
public class UILeft_new
{
    public static bool refreshSelfInfo_KFQY = false;
}
