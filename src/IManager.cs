/// <summary>
/// Marks the components that App adds as the client's managers.
/// </summary>
public interface IManager
{
}
