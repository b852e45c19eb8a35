// Stand-in for the Unity engine's UnityEngine.UI namespace: the project's files only import it
// (their UI is NGUI), so it holds no API.
namespace UnityEngine.UI
{
    internal static class NamespaceHolder
    {
    }
}
