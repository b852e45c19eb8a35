/// <summary>The main player's VIP: VipRealLV is the level the server gives.</summary>
public class MyVip
{
    public static int VipRealLV = 0;
}
