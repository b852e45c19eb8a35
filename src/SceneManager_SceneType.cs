/// <summary>The kind of the server scene being loaded, which picks the loading screen.</summary>
public partial class SceneManager
{
    public static ServerSceneType preServerSceneType = ServerSceneType.REGIONAI_TYPE_NORMAL;
}
