/// <summary>The refine screen, as its material rows reach it: the refine kind picked.</summary>
public class UIRefine
{
    public static int SelectUpType = 0;
}
