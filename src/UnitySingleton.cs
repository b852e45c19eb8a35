using UnityEngine;

/// <summary>
/// One component of a kind: the first one added registers itself; asking before any was added makes
/// an object that carries it.
/// </summary>
public class UnitySingleton<T> : MonoBehaviour where T : Component
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return instance;
        }
    }

    protected virtual void Awake()
    {
        if (instance == null)
        {
            instance = this as T;
        }
        if (this is IManager && LOG.Log)
            Debug.Log("manager added: " + typeof(T).Name);
    }
}
