using UnityEngine;

/// <summary>The arena's own loading panel, loaded in place of the normal loading screen.</summary>
public class UIArenaLoading : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
        Debug.Log("UIArenaLoading: Show");
    }
}
