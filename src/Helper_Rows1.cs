using System;

/// <summary>Time helpers.</summary>
public partial class Helper
{
    /// <summary>The server's time now (Global.ServerTime, ms since 1970) as a UTC date.</summary>
    public static DateTime GetServerUTCTime()
    {
        return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(Global.ServerTime);
    }
}
