using ProtoBuf;

/// <summary>The server hides (1) or shows again the whole UI, e.g. for a cut scene.</summary>
[ProtoContract]
public class MSGS2C_HIDEUI
{
    [ProtoMember(1)] public int hide;
}
