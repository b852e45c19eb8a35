/// <summary>
/// Scene loading; the client comes up in the start scene.
/// </summary>
public partial class SceneManager : UnitySingleton<SceneManager>, IManager
{
    void Start()
    {
        AppState.SetState(EAppState._00_StartScene);
    }
}
