/// <summary>What a message box answer is for. (Issue 7 writes the message box; keep its version.)</summary>
public enum MessageDisposType
{
    NULL = 0,
    LoginDelPlayer,
}
