using UnityEngine;

/// <summary>
/// Drives a screen's curve animations and hears when each one ends.
/// </summary>
public class UIController : MonoBehaviour
{
    public int EndCount = 0;
    public string LastEnded = string.Empty;

    public void OnEnd(string name)
    {
        EndCount++;
        LastEnded = name;
    }
}
