using UnityEngine;

/// <summary>
/// Settings that depend on the device the client runs on.
/// </summary>
public class Platform
{
    public static void BaseSetting()
    {
        // A frame's physics step matches the 30 fps target.
        Time.fixedDeltaTime = 1f / 30f;
        if (LOG.Log)
            Debug.Log("Platform: " + Application.platform + " " + Screen.width + "x" + Screen.height);
    }
}
