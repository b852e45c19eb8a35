using UnityEngine;

/// <summary>
/// The object the native SDK sends its answers to (CONST.SDKCallBack).
/// </summary>
public class SDKCallBack : MonoBehaviour
{
    /// <summary>
    /// The player's answer to the permission request: "1" agreed.
    /// </summary>
    public void OnPermission(string result)
    {
        App.AgreePermission = result == "1";
        if (LOG.Log)
            Debug.Log("Permission " + (App.AgreePermission ? "granted" : "refused"));
    }
}
