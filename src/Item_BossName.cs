/*
 * Shows one name entry that stores an activity ID for callers to read back. When emptied, the
 * entry hides itself and its background. The drag callbacks add horizontal drag distance to DragX
 * while canMove is set.
 */
using UnityEngine;

public class Item_BossName : MonoBehaviour
{
    UILabel labName = null;
    GameObject objBG = null;

    bool bInit = false;
    float DragX = 0f;
    bool IsDrag = false;

    int myActiveID = -1;
    bool canMove = true;

    void InitComponent()
    {
        if(bInit)
        {
            return;
        }
        bInit = true;

        labName = transform.FindChild("_Label").GetComponent<UILabel>();
        objBG = transform.FindChild("Background").gameObject;
    }

    public int GetAcitveID()
    {
        return myActiveID;
    }

    /// <summary>
    /// Reactivates the whole entry and its background, because ShowEmpty turns both off. The name
    /// text comes from the string table by strID.
    /// </summary>
    public void SetData(int aID,int strID)
    {
        InitComponent();

        gameObject.SetActive(true);
        objBG.SetActive(true);

        myActiveID = aID;
        labName.text = UnitySingleton<DataManager>.Instance.GetString(strID);
    }

    public void ShowEmpty()
    {
        InitComponent();

        gameObject.SetActive(false);
        objBG.SetActive(false);
        labName.text = string.Empty;
    }

    //method
    public void OnDragStart()
    {
        IsDrag = true;
        canMove = true;
    }

    public void OnDrag(Vector2 detail)
    {
        if (canMove)
        {
            DragX += detail.x;
        }
    }

    void OnPress(bool isPressed)
    {

    }
}
