// Stand-in for the Bugly crash-report SDK: it records its settings and writes them to the log.
using UnityEngine;

public static class BuglyAgent
{
    public static bool DebugMode;
    public static string AppId;
    public static bool ExceptionHandlerEnabled;

    public static void ConfigDebugMode(bool enable)
    {
        DebugMode = enable;
    }

    public static void InitWithAppId(string appId)
    {
        AppId = appId;
        Debug.Log("Bugly: init " + appId);
    }

    public static void EnableExceptionHandler()
    {
        ExceptionHandlerEnabled = true;
    }
}
