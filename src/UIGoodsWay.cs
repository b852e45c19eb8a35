using UnityEngine;

/// <summary>
/// The plain goods tip's where-to-get list: a line for each way of the goods row's LinkList (text
/// ids), shown when the player asks for it.
/// </summary>
public class UIGoodsWay : MonoBehaviour
{
    UILabel labWays;

    UILabel LabWays
    {
        get
        {
            if (labWays == null)
                labWays = transform.FindChild("Lab_Ways").GetComponent<UILabel>();
            return labWays;
        }
    }

    public void SetData(string[] links)
    {
        string text = string.Empty;
        for (int i = 0; i < links.Length; i++)
        {
            int id;
            if (int.TryParse(links[i].Trim(), out id))
                text += (text.Length > 0 ? "\n" : string.Empty) + UnitySingleton<DataManager>.Instance.GetString(id);
        }
        LabWays.text = text;
    }

    public void ShowLinkWay()
    {
        gameObject.SetActive(true);
        if (LOG.Log)
            Debug.Log("[GoodsWay] " + LabWays.text.Replace("\n", " | "));
    }

    public void HideLinkWay()
    {
        gameObject.SetActive(false);
    }
}
