/// <summary>The main player's VIP level as the server counts it.</summary>
public class MyVip
{
    public static int VipRealLV = 0;
}
