/// <summary>
/// One of the managers App adds at start.
/// </summary>
public partial class MonsterManager : UnitySingleton<MonsterManager>, IManager
{
}
