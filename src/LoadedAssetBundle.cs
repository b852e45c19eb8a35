using UnityEngine;

/// <summary>
/// A bundle that has been loaded.
/// </summary>
public class LoadedAssetBundle
{
    public AssetBundle assetBundle;

    public LoadedAssetBundle(AssetBundle assetBundle)
    {
        this.assetBundle = assetBundle;
    }
}
