/// <summary>
/// One of the managers App adds at start.
/// </summary>
public partial class TimerManager : UnitySingleton<TimerManager>, IManager
{
}
