// Stand-in for the phone's native platform SDK behind SDKManager.sdk. It says which functions
// the device supports, answers the permission request with the player's consent through the
// SDK's callback path (a message to the game's callback object), and writes logins, shares and
// copies to the log.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class PlatformSDK
{
    /// <summary>The object and method the SDK answers the permission request on.</summary>
    public const string CallBackObject = "_01_SDKCallBack";

    static readonly HashSet<string> supported = new HashSet<string> { "Permission" };

    /// <summary>What the player answers to the permission request on this device.</summary>
    public static bool PlayerConsents = true;

    public string Clipboard = string.Empty;

    public bool IsSupportFunction(string name)
    {
        return supported.Contains(name);
    }

    public void TryCallFunction(string name, object[] args)
    {
        Debug.Log("SDK: call " + name);
        if (name == "Permission")
            UnitySendMessage(CallBackObject, "OnPermission", PlayerConsents ? "1" : "0");
    }

    public void LoginCustom(string info)
    {
        Debug.Log("SDK: LoginCustom " + info);
    }

    public void FBShare(string name)
    {
        Debug.Log("SDK: FBShare " + name);
    }

    public void Copy(string text)
    {
        Clipboard = text;
        Debug.Log("SDK: copy " + text);
    }

    /// <summary>
    /// How the native side reaches the game: calls the named method on the components of the
    /// named object.
    /// </summary>
    static void UnitySendMessage(string objectName, string method, string message)
    {
        GameObject go = GameObject.Find(objectName);
        if (go == null)
            return;
        foreach (MonoBehaviour c in go.GetComponentsInChildren<MonoBehaviour>(true))
        {
            MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
                m.Invoke(c, new object[] { message });
        }
    }
}
