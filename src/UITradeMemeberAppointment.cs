/*
 * Runs a dialog for appointing a member to one of three jobs. SetData must be called first, since
 * it is the only caller of the one-time component lookup; it also fills the tip with the member's
 * name, clears any selection and shows the dialog. Clicking ItemC1 to ItemC3 toggles selection of
 * index 0 to 2 and moves the check sprite beside that button. TryToAppoint then sends the role id
 * and the selected index as the job id.
 */
using UnityEngine;

public class UITradeMemeberAppointment : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// -1 means nothing is chosen; otherwise 0 to 2, used both as the btnJobs index and as the sent
    /// job id.
    /// </summary>
    int SelectJob = -1;
    UIGrid grid;
    UnityEngine.GameObject[] btnJobs = new UnityEngine.GameObject[3];

    uint roleID;
    UILabel labTip;
    UnityEngine.Transform tranSelect;
    bool bInit;

    private void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;

        labTip = transform.FindChild("LabInfo").GetComponent<UILabel>();
        grid = transform.FindChild("Grid").GetComponent<UIGrid>();
        for (int i = 0; i < 3; i++)
        {
            btnJobs[i] = grid.transform.FindChild("ItemC" + (i + 1).ToString()).gameObject;
        }
        tranSelect = transform.FindChild("sprCheck");
    }

    public void SetData(uint rID, string rName)
    {
        InitComponent();
        labTip.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(500044), rName);
        roleID = rID;
        // Clears the previous member's choice, so opening the dialog never starts with a job
        // selected.
        SelectJob = -1;
        tranSelect.gameObject.SetActive(false);
        int myJob = UnitySingleton<TradeManager>.Instance.GetMianTradeJob();
        // Only the third job button is toggled, and it shows only when the local main trade job is
        // 3.
        btnJobs[2].SetActive(myJob == 3);
        // Lets the grid close the gap when ItemC3 is hidden.
        grid.repositionNow = true;
        gameObject.SetActive(true);
    }

    //选择任命职务
    private void ChangeJobSelect(int job)
    {
        // Clicking the already selected job deselects it.
        if (SelectJob != job)
        {
            tranSelect.gameObject.SetActive(true);
            SelectJob = job;
            // The check sits at fixed x -210, 50 above the button; a button at y 100 puts it at y
            // 150.
            tranSelect.localPosition = new UnityEngine.Vector3(-210f, btnJobs[SelectJob].transform.localPosition.y + 50f, 0f);
        }
        else
        {
            SelectJob = -1;
            tranSelect.gameObject.SetActive(false);
        }
    }

    ///////////////按钮相关/////////////////////
    public void TryToAppoint()
    {
        // With a job selected but roleID 0, nothing is sent and no tip is shown.
        if (SelectJob != -1 && roleID > 0)
        {
            MSGC2S_FAMILY_APPOINJOB msg = new MSGC2S_FAMILY_APPOINJOB();
            msg.roleid = roleID;
            msg.jobid = (uint)SelectJob;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
        }
        else if (SelectJob == -1)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(500043));
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    //点击功能按钮
    public void _OnClick(string btnName)
    {
        // Any other button name is ignored.
        switch (btnName)
        {
            case "ItemC1":
                ChangeJobSelect(0);
                break;
            case "ItemC2":
                ChangeJobSelect(1);
                break;
            case "ItemC3":
                ChangeJobSelect(2);
                break;
        }
    }
}
