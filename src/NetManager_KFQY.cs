/// <summary>The player's own cross-server quiz info, as the server last sent it.</summary>
public partial class NetManager
{
    public static MSGS2C_MSERVERANSWER_SELFINFO kfqy_SelfInfo;
}
