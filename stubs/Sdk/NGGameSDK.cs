// Stand-in for the gamepad SDK's component: it only says it is there.
using UnityEngine;

public class NGGameSDK : MonoBehaviour
{
    void Awake()
    {
        Debug.Log("NGGameSDK: gamepad SDK ready");
    }
}
