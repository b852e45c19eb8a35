/// <summary>
/// One frame from the game server: its message id and protobuf body.
/// </summary>
public class CmdInfo
{
    public int id;
    public byte[] body;

    public CmdInfo(int id, byte[] body)
    {
        this.id = id;
        this.body = body;
    }
}
