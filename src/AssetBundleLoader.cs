using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Coroutines that load an asset from a bundle and hand it to a callback.
/// </summary>
public class AssetBundleLoader
{
    public IEnumerator LoadSingle(string assetBundleName, string assetName, Type type, Action<AssetBundleLoadAssetOperation> callback)
    {
        AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, type);
        yield return request;
        if (callback != null)
            callback(request);
    }

    public IEnumerator Load(string assetBundleName, string assetName, Type type, Action<AssetBundleLoadAssetOperation> callback)
    {
        return LoadSingle(AppLocalization.GetLocalizationName(assetBundleName), assetName, type, callback);
    }

    /// <summary>
    /// Loads every data asset of the bundle named after the data.
    /// </summary>
    public IEnumerator LoadData(string dataName, Action<UnityEngine.Object[]> callback)
    {
        AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(Helper.GetABFormat(AssetType.Base, dataName), dataName, typeof(DataLocalization), true);
        yield return request;
        UnityEngine.Object[] assets = request.GetAllAssets();
        if (callback != null && assets != null)
            callback(assets);
    }
}
