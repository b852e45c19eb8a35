using UnityEngine;

/// <summary>The card-flip panel that offers more flips for a price in gems.</summary>
public class UIFFZBuyCount : MonoBehaviour
{
    public void ShowUI(int cost)
    {
        transform.FindChild("Lab_Cost").GetComponent<UILabel>().text = cost.ToString();
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
