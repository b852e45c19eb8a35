/// <summary>The cross-server quiz rank screen, as the server messages reach it.</summary>
public class UIKFQY_Rank
{
    public static MSGS2C_MSERVERANSWER_RANKLIST rankMsg;
    public static int myRankIndex;
    public static bool bRefresh = false;

    public static void S2C_Response(MSGS2C_MSERVERANSWER_RANKLIST data)
    {
        rankMsg = data;
        bRefresh = true;
    }
}
