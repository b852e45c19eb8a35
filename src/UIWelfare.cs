/// <summary>The welfare window; its tabs' red tips are set again when the flag is up.</summary>
public class UIWelfare : UIWindow
{
    public static bool ReSetRedTipShow = false;
}
