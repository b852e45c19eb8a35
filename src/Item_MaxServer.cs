/*
 * Labels a server-range group button. SetData names the object from the id, sets its text to a
 * localized prefix plus a range of ten zone numbers (id 3 gives 21-30), clears the check mark and
 * shows the button.
 */
using UnityEngine;

public class Item_MaxServer : MonoBehaviour {

    private UILabel labname;
    private bool bInit = false;

    // Use this for initialization
    void Init()
    {
        if (bInit) return;
        bInit = true;
        labname = transform.FindChild("Label").GetComponent<UILabel>();
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void SetData(int id)
    {
        Init();
        name = "MaxServer" + Helper.IntToString(id, 3);

        labname.text = DataManager.Instance.GetString(150003) + ((id - 1) * 10 + 1).ToString() + "-" + (id * 10).ToString();
        transform.FindChild("check").GetComponent<UISprite>().alpha = 0;

        Show();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

}
