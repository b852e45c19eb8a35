/*
 * Shows one pet's name, star progress and 3D model in a UI item. SetData fills the label and
 * slider, stores position and scale, then asks the pool for the model. The load callback parents
 * the model under the ModelStar child using those stored values. Clear hands the model back to the
 * pool under the same name.
 */
using UnityEngine;

public class Item_PetUpInfo : MonoBehaviour
{
    private float posY;
    private float scale;
    private UILabel labName;
    private UISlider sliStar;
    private bool bInit = false;
    private Transform tranModel;

    /// <summary>
    /// Looks up the child widgets once; every public entry calls it first, so the lookups happen
    /// lazily on first use.
    /// </summary>
    private void InitComponent()
    {
        if (bInit)
            return;

        bInit = true;
        labName = transform.FindChild("LabCurName").GetComponent<UILabel>();
        sliStar = transform.FindChild("proCurStar").GetComponent<UISlider>();
        tranModel = transform.FindChild("ModelStar");
    }

    public void SetData(int modelID, int mStar, int mQuality, int nameIndex,float fScale, float pY)
    {
        InitComponent();
        labName.text = UnitySingleton<DataManager>.Instance.GetString(nameIndex);
        // The name is stored before the pool request because the load callback's error log and
        // ClearModel both use it as the pool key.
        curPetModleName = UnitySingleton<DataManager>.Instance.GetModelName(modelID);
        posY = pY;
        scale = fScale;
        // Divides by five to map stars onto the slider's 0 to 1 range, so 3 stars gives 0.6.
        sliStar.value = mStar / 5f; 
        UnitySingleton<PoolManager>.Instance.TryGetPoolObjct(curPetModleName, AssetType.Model, new OnLoadPool(OnModelLoadEnd), true);
    }

    private GameObject objModel;
    private string curPetModleName;
    public void OnModelLoadEnd(Pool modelPool)
    {
        // Unity's overloaded equality makes this true once the component is destroyed, so a
        // callback that arrives late does nothing.
        if (this == null)
            return;

        if (modelPool == null)
        {
            if (LOG.LogError) Debug.LogError("创建模型错误：" + curPetModleName);
            return;
        }


        objModel = modelPool.GetObject();
        SetModel();
    }

    private void SetModel()
    {
        objModel.gameObject.SetActive(true);
        objModel.transform.parent = tranModel;
        objModel.transform.localPosition = new Vector3(0, posY, 0);
        objModel.transform.localScale = Vector3.one * scale;
        // Turns the model 180 degrees around Y inside the ModelStar node.
        objModel.transform.localRotation = Quaternion.Euler(new Vector3(0,180,0));

    }

    private void ClearModel()
    {
        if (objModel != null)
        {
            // With no stored name there is no pool key, so the object is destroyed instead of
            // returned.
            if (string.IsNullOrEmpty(curPetModleName))
            {
                DestroyObject(objModel);
            }
            else
            {
                UnitySingleton<PoolManager>.Instance.BackPool(curPetModleName, objModel);
            }
            objModel = null;
        }
    }

    public void Clear()
    {
        ClearModel();
    }
}
