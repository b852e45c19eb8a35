/// <summary>True while a scene script runs (windows are then only deactivated).</summary>
public partial class MyScriptController
{
    public static bool startScript = false;
}
