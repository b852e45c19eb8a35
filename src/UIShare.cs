/// <summary>The share screen: type says what is being shared (1 the invitation code).</summary>
public class UIShare
{
    public static int type;
}
