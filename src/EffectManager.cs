/// <summary>
/// One of the managers App adds at start.
/// </summary>
public partial class EffectManager : UnitySingleton<EffectManager>, IManager
{
}
