using System.Collections.Generic;
using UnityEngine;

/// <summary>The pools of loaded models and effects, by asset name.</summary>
public partial class PoolManager
{
    Dictionary<string, Pool> pools = new Dictionary<string, Pool>();

    /// <summary>Hands the asset's pool to callback, loading its bundle first when needed; bKeep keeps the loaded pool for later requests.</summary>
    public void TryGetPoolObjct(string name, AssetType type, OnLoadPool callback, bool bKeep)
    {
        Pool pool;
        if (pools.TryGetValue(name, out pool))
        {
            callback(pool);
            return;
        }
        if (string.IsNullOrEmpty(name))
        {
            callback(null);
            return;
        }
        StartCoroutine(AssetBundleManager.loader.LoadSingle(Helper.GetABFormat(type, name), name, typeof(GameObject), op =>
        {
            GameObject prefab = op.GetAsset<GameObject>();
            pool = prefab == null ? null : new Pool(name, prefab);
            if (pool != null && bKeep)
                pools[name] = pool;
            callback(pool);
        }));
    }

    /// <summary>Puts the object back in its pool; destroys it when the pool is gone.</summary>
    public void BackPool(string name, GameObject go)
    {
        Pool pool;
        if (pools.TryGetValue(name, out pool))
            pool.Back(go);
        else
            Object.Destroy(go);
    }
}
