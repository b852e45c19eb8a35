// issue 7 replaces this: its UIManager_MessageBox.cs has these enums (same values); delete this file when merging it.
/// <summary>What a message box answer is for.</summary>
public enum MessageDisposType
{
    NULL = 0,
    BackSlider = 1,
    LoginDelPlayer = 2,
}

/// <summary>The message box button pressed.</summary>
public enum EBtnType
{
    OK = 0,
    Cancel = 1,
}
