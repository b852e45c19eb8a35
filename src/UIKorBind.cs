/*
 * Offers account binding. Show fills the reward item from OtherSetting and shows the first bind
 * button only when the app config enables that function. Each bind method starts a custom SDK
 * login with a prefixed key and then closes the window.
 */
using UnityEngine;

public class UIKorBind : UIWindow
{
    public UIKorBind() { }

    public override void Show()
    {
        base.Show();
        transform.FindChild("Item_BindReward").GetComponent<Item_Good>().SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(OtherSetting.BindRewardIndex), OtherSetting.BindRewardNum, false);
        transform.FindChild("Btn_BindGoogle").gameObject.SetActive(DataManager.AppConfig.FunctionCanUse((int)FunctionCheckType.KOR_GOOGLE));

    }

    public void BindGoogle()
    {
        SDKManager.sdk.LoginCustom("5_" + Helper.GetLoginKeyKor());
        Hide();
    }

    public void BindFaceBook()
    {
        SDKManager.sdk.LoginCustom("4_" + Helper.GetLoginKeyKor());
        Hide();
    }
}
