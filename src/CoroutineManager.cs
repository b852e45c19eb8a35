using System.Collections;
using UnityEngine;

/// <summary>
/// Runs coroutines for code that is not a component.
/// </summary>
public class CoroutineManager : UnitySingleton<CoroutineManager>, IManager
{
    public Coroutine MyStart(IEnumerator routine)
    {
        return StartCoroutine(routine);
    }
}
