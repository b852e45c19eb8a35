using UnityEngine;

/// <summary>The inscription page's panel of the worn inscriptions' sets.</summary>
public class UIMoyinTZ : MonoBehaviour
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
