using UnityEngine;

/// <summary>
/// The loop over the scene's objects that App runs every 0.1 s after data initialisation.
/// </summary>
public class ObjectManager
{
    public int LoopCount = 0;

    public void Loop()
    {
        LoopCount++;
        if (LoopCount == 1 && LOG.Log)
            Debug.Log("ObjectManager: loop running");
    }
}
