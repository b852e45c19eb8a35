using UnityEngine;

/// <summary>
/// Holds the channel settings and the phone's native SDK; makes the object the SDK calls back on.
/// </summary>
public class SDKManager : UnitySingleton<SDKManager>, IManager
{
    public static string TTDataURL = string.Empty;
    public static string TokenURL = string.Empty;
    public static string channelID = string.Empty;
    public static string gm_cid = string.Empty;
    public static string uwid = string.Empty;

    public static PlatformSDK sdk;

    protected override void Awake()
    {
        base.Awake();
        if (GameObject.Find(CONST.SDKCallBack) == null)
        {
            GameObject callBack = new GameObject(CONST.SDKCallBack);
            callBack.AddComponent<SDKCallBack>();
            DontDestroyOnLoad(callBack);
        }
        sdk = new PlatformSDK();
    }

    public static void Copythat(string text)
    {
        sdk.Copy(text);
    }
}
