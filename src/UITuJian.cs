/// <summary>The pokedex window; its decompose page reloads when the flag is up.</summary>
public class UITuJian : UIWindow
{
    public static bool bRefreshFengJieData = false;
}
