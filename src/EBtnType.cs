/// <summary>The message box button pressed. (Issue 7 writes the message box; keep its version.)</summary>
public enum EBtnType
{
    OK = 0,
    Cancel,
}
