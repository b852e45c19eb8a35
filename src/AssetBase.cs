/*
 * Defines the load operations used with AssetBundleManager. Each one is an IEnumerator whose
 * MoveNext returns true until IsDone, so a Unity coroutine can yield on it and resume when loading
 * ends. Update asks AssetBundleManager for the loaded bundle and, once it is available, starts one
 * async request, either a level load or an asset load; after that, IsDone follows that request. A
 * download error reported before any request starts ends the operation early and is logged. The
 * manifest variant also publishes the loaded manifest to
 * AssetBundleManager.AssetBundleManifestObject.
 */
using UnityEngine;
using System.Collections;

public class AssetBase
{

}
public abstract class AssetBundleLoadOperation : IEnumerator
{
	public abstract bool Update ();
	
	public abstract bool IsDone ();
	
	/// <summary>
	/// Always null, so a yielding coroutine waits one frame between MoveNext checks.
	/// </summary>
	public object Current {
		get {
			return null;
		}
	}
	
	public bool MoveNext ()
	{
		return !IsDone ();
	}
	
	public void Reset ()
	{
	}
}

public abstract class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
{
	public abstract T GetAsset<T> () where T : Object;
    public abstract Object[] GetAllAssets();
}

// Please use this class to load a level from an assetbundle.
public class AssetBundleLoadLevelOperation : AssetBundleLoadOperation
{
	protected bool isAdditive;
	protected string levelName;
	protected string assetBundleName;
	protected string downloadingError;
	
	protected AsyncOperation asyncRequest = null;
	
	public AssetBundleLoadLevelOperation(string assetbundleName, string levelName,bool isAdditive)
	{
		this.levelName = levelName;
		this.isAdditive = isAdditive;
		assetBundleName = assetbundleName;
	}
	
	public override bool IsDone()
	{
		// Return if meeting downloading error.
		// m_DownloadingError might come from the dependency downloading.
		if (asyncRequest == null && downloadingError != null)
		{
			if(LOG.LogError)
				Debug.LogError(downloadingError);
			return true;
		}

		return asyncRequest != null && asyncRequest.isDone;
	}
	
	public override bool Update()
	{
		// Once a request exists, this returns false; it returns true while the bundle is still
		// unavailable.
		if (asyncRequest != null)
			return false;
		
		LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle(assetBundleName, out downloadingError);
		if (bundle != null)
		{
			if(isAdditive)
			{
				// Uses the Application level-loading calls, additive or replacing depending on
				// isAdditive.
				asyncRequest = Application.LoadLevelAdditiveAsync(levelName);
			}
			else
			{
				asyncRequest = Application.LoadLevelAsync(levelName);
			}
			return false;
		}
		else
			return true;
	}
}
// Operation class for loading assets.
public class AssetBundleLoadAssetOperationFull : AssetBundleLoadAssetOperation
{
	protected string m_AssetName;
	protected System.Type m_Type;
	protected bool loadall;
	
	protected string m_AssetBundleName;
	protected string m_DownloadingError;
	protected AssetBundleRequest m_Request = null;
	
	public AssetBundleLoadAssetOperationFull(string bundleName, string assetName, System.Type type, bool loadAll = false)
	{
		m_AssetBundleName = bundleName;
		m_AssetName = assetName;
		m_Type = type;
		loadall = loadAll;
	}
	
	/// <summary>
	/// Counts as finished when the request completes, or when an error arrived before any request
	/// could start; in the error case, the message is logged on every call.
	/// </summary>
	public override bool IsDone()
	{
		// Return if meeting downloading error.
		// m_DownloadingError might come from the dependency downloading.
		if (m_Request == null && m_DownloadingError != null)
		{
			if(LOG.LogError)
				Debug.LogError(m_DownloadingError);
			return true;
		}
		
		return m_Request != null && m_Request.isDone;
	}
	
	public override T GetAsset<T>()
	{
		try {
			if (m_Request != null && m_Request.isDone)
			{
				// The as cast gives null when the asset is not of type T, just as the method does
				// before completion.
				return m_Request.asset as T;
			}
			else
				return null;
		} catch (System.Exception ex) {
			if(LOG.LogError)
				Debug.LogError("asset Error:"+m_AssetBundleName+" -- "+m_DownloadingError+" -- Exception:"+ex.ToString());
			return null;
		}
	}
    public override Object[] GetAllAssets()
    {
        try
        {
            if (m_Request != null && m_Request.isDone)
            {
                return m_Request.allAssets;
            }
            else
                return null;
        }
        catch (System.Exception ex)
        {
			if(LOG.LogError)
            	Debug.LogError("asset Error:" + m_AssetBundleName + " -- " + m_DownloadingError + " -- Exception:" + ex.ToString());
            return null;
        }
    }
	
	public override bool Update()
	{
		if (m_Request != null)
			return false;
		
		LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle (m_AssetBundleName, out m_DownloadingError);
		// Both the wrapper and its inner AssetBundle must exist; loadall loads every asset of
		// m_Type instead of the named one.
		if (bundle != null && bundle.assetBundle != null)
		{
			if(loadall)
			{
				m_Request = bundle.assetBundle.LoadAllAssetsAsync(m_Type);
			}
			else
			{
				m_Request = bundle.assetBundle.LoadAssetAsync(m_AssetName, m_Type);
			}
			
			return false;
		}
		else if (m_DownloadingError != null)
		{
			// With an error and no request, this returns false, and IsDone then reports
			// completion.
			return false;
		}
		else
			return true;
	}
}
// Operation class for loading asset bundles manifest.
public class AssetBundleLoadManifestOperation : AssetBundleLoadAssetOperationFull
{
	public AssetBundleLoadManifestOperation(string bundleName, string assetName, System.Type type)
		: base(bundleName, assetName, type)
	{
	}
	
	public override bool Update()
	{
		// The base step starts the request; this method then publishes the manifest once it has
		// loaded and returns true until that happens.
		base.Update();
		
		if (m_Request != null && m_Request.isDone)
		{
			AssetBundleManager.AssetBundleManifestObject = GetAsset<AssetBundleManifest>();
			return false;
		}
		else
			return true;
	}
}
