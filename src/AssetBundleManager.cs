/*
 * Keeps a static cache of bundles by name and a list of pending load operations. LoadAssetAsync
 * puts the bundle in the cache, queues an operation and returns it to the caller. Update then
 * advances every queued operation once a frame and drops each one whose Update returns false.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads asset bundles and the assets in them, and drives the load operations each frame.
/// </summary>
public class AssetBundleManager : UnitySingleton<AssetBundleManager>, IManager
{
    public static AssetBundleManifest AssetBundleManifestObject;

    public static AssetBundleLoader loader = new AssetBundleLoader();

    static Dictionary<string, LoadedAssetBundle> loadedAssetBundles = new Dictionary<string, LoadedAssetBundle>();
    static Dictionary<string, string> downloadingErrors = new Dictionary<string, string>();
    static List<AssetBundleLoadOperation> inProgressOperations = new List<AssetBundleLoadOperation>();

    /// <summary>
    /// The bundle once it is loaded, or null with the error that stopped it.
    /// </summary>
    public static LoadedAssetBundle GetLoadedAssetBundle(string assetBundleName, out string error)
    {
        // A recorded error for this name wins over any cached bundle, and the error is handed back
        // through the out parameter.
        if (downloadingErrors.TryGetValue(assetBundleName, out error))
            return null;
        LoadedAssetBundle bundle = null;
        // If the name is neither cached nor failed, both the bundle and the error come back null.
        loadedAssetBundles.TryGetValue(assetBundleName, out bundle);
        return bundle;
    }

    static void LoadAssetBundle(string assetBundleName)
    {
        // A name already in the cache is left as it is, so asking for the same bundle twice keeps
        // a single entry.
        if (loadedAssetBundles.ContainsKey(assetBundleName))
            return;
        loadedAssetBundles[assetBundleName] = new LoadedAssetBundle(new AssetBundle(assetBundleName));
    }

    public static void UnloadAssetBundle(string assetBundleName)
    {
        loadedAssetBundles.Remove(assetBundleName);
    }

    public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, System.Type type, bool loadAll = false)
    {
        LoadAssetBundle(assetBundleName);
        AssetBundleLoadAssetOperation operation = new AssetBundleLoadAssetOperationFull(assetBundleName, assetName, type, loadAll);
        inProgressOperations.Add(operation);
        return operation;
    }

    void Update()
    {
        // The index only moves on when the entry stays, because RemoveAt shifts the next operation
        // into slot i.
        for (int i = 0; i < inProgressOperations.Count;)
        {
            if (!inProgressOperations[i].Update())
                inProgressOperations.RemoveAt(i);
            else
                i++;
        }
    }
}
