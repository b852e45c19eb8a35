using UnityEngine;

namespace FantasyNeverDie.unity
{
    /// <summary>
    /// The start component on the boot object: brings the client up.
    /// </summary>
    public class AppStart : MonoBehaviour
    {
        void Start()
        {
            UnitySingleton<App>.Instance.Init();
        }
    }
}
