using System.Collections.Generic;
using UnityEngine;

/// <summary>Called when a pool's asset has loaded; null when it could not.</summary>
public delegate void OnLoadPool(Pool pool);

/// <summary>Copies of one loaded asset: hands out a put-back copy before making a new one.</summary>
public class Pool
{
    public string name;
    GameObject prefab;
    List<GameObject> idle = new List<GameObject>();

    public Pool(string name, GameObject prefab)
    {
        this.name = name;
        this.prefab = prefab;
    }

    public GameObject GetObject()
    {
        if (idle.Count > 0)
        {
            GameObject go = idle[idle.Count - 1];
            idle.RemoveAt(idle.Count - 1);
            return go;
        }
        return Object.Instantiate(prefab);
    }

    public void Back(GameObject go)
    {
        go.SetActive(false);
        idle.Add(go);
    }
}
