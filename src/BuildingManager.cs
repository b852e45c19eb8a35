/// <summary>
/// One of the managers App adds at start.
/// </summary>
public partial class BuildingManager : UnitySingleton<BuildingManager>, IManager
{
}
