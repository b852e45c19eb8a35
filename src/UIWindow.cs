using UnityEngine;

/// <summary>
/// Base of the client's windows: UIManager adds one to the window's object and calls Show.
/// </summary>
public class UIWindow : MonoBehaviour
{
    public UI_ID_NAME windowID;

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }
}
