/// <summary>Kinds of floating tip.</summary>
public enum TIPS_TYPE
{
    _System = 0,
}
