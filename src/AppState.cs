/*
 * Keeps the current app state in a static and, whenever it changes, calls the callbacks added for
 * the new state in the order they were added, passing on the change's arguments.
 */
using System.Collections.Generic;

public enum EAppState
{
    _00_StartScene = 0,
    _01_Login = 1,
    _02_DataInitialize = 2,
}

public delegate void AppStateEvent(params object[] info);

/// <summary>
/// The app's current state; moving to a state calls the listeners added for it.
/// </summary>
public class AppState
{
    private static Dictionary<EAppState, List<AppStateEvent>> listeners = new Dictionary<EAppState, List<AppStateEvent>>();

    public static EAppState CurState = EAppState._00_StartScene;

    public static void AddListener(AppStateEvent callback, EAppState state)
    {
        if (!listeners.ContainsKey(state))
        {
            listeners[state] = new List<AppStateEvent>();
        }
        // Adding the same callback twice makes it run twice on each change to that state.
        listeners[state].Add(callback);
    }

    public static void SetState(EAppState state, params object[] info)
    {
        CurState = state;
        if (LOG.Log)
            UnityEngine.Debug.Log("AppState: " + state);
        if (listeners.ContainsKey(state))
        {
            // Callbacks run from a copy, so one that adds a listener for this state does not alter
            // the loop; the new listener first runs on the next SetState.
            List<AppStateEvent> list = new List<AppStateEvent>(listeners[state]);
            for (int i = 0; i < list.Count; i++)
            {
                list[i](info);
            }
        }
    }
}
