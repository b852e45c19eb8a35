// Stand-in for the Unity engine's assets: AssetBundle (no bundle files exist here, so every asset
// loads as a blank placeholder named after what was asked), AssetBundleRequest,
// AssetBundleManifest, Texture and the ParticleSystem component.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        readonly Dictionary<string, Object> m_assets = new Dictionary<string, Object>();

        /// <summary>A bundle of that name; its assets are made when first asked for.</summary>
        public AssetBundle(string name) { this.name = name; }

        /// <summary>A request, already done, for the placeholder asset of that name and type.</summary>
        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            return new AssetBundleRequest(new[] { Placeholder(name, type) });
        }

        /// <summary>A request, already done, whose only asset is a placeholder of that type named
        /// after the bundle.</summary>
        public AssetBundleRequest LoadAllAssetsAsync(Type type)
        {
            Object asset = Placeholder(name, type);
            return new AssetBundleRequest(asset != null ? new[] { asset } : new Object[0]);
        }

        /// <summary>The same placeholder each time for one name and type: a GameObject that is an asset
        /// (outside the scene, to be instantiated), a component on such an object, or a new instance of
        /// another Object type.</summary>
        Object Placeholder(string assetName, Type type)
        {
            if (type == null) type = typeof(GameObject);
            string key = type.FullName + "|" + assetName;
            Object asset;
            lock (m_assets)
            {
                if (m_assets.TryGetValue(key, out asset) && IsAlive(asset)) return asset;
                if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
                {
                    GameObject go = new GameObject(assetName);
                    go.m_isAsset = true;
                    asset = type == typeof(GameObject) ? go : go.GetComponent(type);
                }
                else if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract)
                {
                    asset = (Object)Activator.CreateInstance(type, true);
                    asset.name = assetName;
                }
                else asset = null;
                m_assets[key] = asset;
            }
            return asset;
        }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        readonly Object[] m_assets;

        internal AssetBundleRequest(Object[] assets) { m_assets = assets; }

        public Object asset { get { return m_assets.Length > 0 ? m_assets[0] : null; } }
        public Object[] allAssets { get { return m_assets; } }
    }

    public class AssetBundleManifest : Object
    {
    }

    public class Texture : Object
    {
        public int width = 2;
        public int height = 2;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}
