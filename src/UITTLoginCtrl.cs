using UnityEngine;

/// <summary>The account login screen; findPWSuccess tells it a password reset went through.</summary>
public class UITTLoginCtrl : MonoBehaviour
{
    public static bool findPWSuccess = false;
}
