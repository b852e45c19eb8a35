/// <summary>The world boss screen, as its list rows reach it: the boss to show next.</summary>
public class UIWorldBoss
{
    public static int WantShowBossID = 0;
}
