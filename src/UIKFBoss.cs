/// <summary>The cross-server (type 6) boss screen, as its list rows reach it: the boss to show next.</summary>
public class UIKFBoss
{
    public static int WantShowBossID = 0;
}
