/// <summary>
/// One of the managers App adds at start.
/// </summary>
public partial class QuestManager : UnitySingleton<QuestManager>, IManager
{
}
