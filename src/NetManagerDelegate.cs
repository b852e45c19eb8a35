/// <summary>
/// The handler delegate, until NetManager.cs (which declares it) is compiled in.
/// </summary>
public partial class NetManager
{
    public delegate void OnMessageEventHandler(CmdInfo e);
}
