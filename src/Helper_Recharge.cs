using System;

public partial class Helper
{
    /// <summary>The UTC time of a server time in milliseconds since 1970; without one, of the server's time now.</summary>
    public static DateTime GetServerUTCTime(long ms)
    {
        return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(ms);
    }

    public static DateTime GetServerUTCTime()
    {
        return GetServerUTCTime((long)Global.ServerTime);
    }
}
