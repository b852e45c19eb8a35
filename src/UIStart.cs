using UnityEngine;

/// <summary>
/// The start screen; it begins once the start scene is up (bStart).
/// </summary>
public class UIStart : MonoBehaviour
{
    public static bool bStart = false;
}
