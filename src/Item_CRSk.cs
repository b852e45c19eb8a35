/*
 * Shows one icon entry built from a CreateRS record and places it by PosX and type. Hide clears
 * the stored description ids and deactivates the entry.
 */
using UnityEngine;

public class Item_CRSk : MonoBehaviour {


    private UISprite sprIcon;
    private bool bInit = false;
    public int DescID;
    public int nameDesc;

    void InitComponent()
    {
        if (bInit)
        {
            return;
        }

        sprIcon = transform.FindChild("Icon").GetComponent<UISprite>();

    }

    public void Hide()
    {
        DescID = 0;
        nameDesc = 0;
        this.gameObject.SetActive(false);
    }

    public void Show(CreateRS crs)
    {
        InitComponent();
        nameDesc = crs.NameDesc;
        DescID = crs.TipD;
        sprIcon.spriteName = crs.IconName;
        // Type 1 sits on the upper row at y 33; every other type uses y -74.
        int yPos = crs.type == 1 ? 33 : -74;
        this.transform.localPosition = new Vector3(crs.PosX, yPos, 0f);
        this.gameObject.SetActive(true);
    }

}
