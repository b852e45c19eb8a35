using UnityEngine;

/// <summary>The inscription page's panel of the overview of the inscription properties.</summary>
public class UIMoyinZL : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
