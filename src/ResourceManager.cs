using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using XLua;

public enum ResourceLocation
{
    Auto,
    Persistent,
    StreamingAssets,
}

/// <summary>
/// 资源管理器：loads assets from their asset bundles (dependencies first, as the manifest lists
/// them), plain files and bytes, synchronously or over frames.
/// </summary>
[Hotfix]
[LuaCallCSharp]
public class ResourceManager : SingletonMono<ResourceManager>
{
    /// <summary>
    /// The manifest bundle is named after the bundle folder, as the build writes it.
    /// </summary>
    public const string MANIFEST_BUNDLE = "Bundles/Bundles";
    /// <summary>
    /// Every bundle file starts with a 4-byte header before the archive.
    /// </summary>
    public const int BUNDLE_OFFSET = 4;

    public AssetBundleManifest manifest;
    private Dictionary<string, Task<AssetBundle>> bundles = new Dictionary<string, Task<AssetBundle>>();
    private Dictionary<string, UnityEngine.Object> assetCache = new Dictionary<string, UnityEngine.Object>();
    private List<BaseAssetAsyncLoader> assetLoaders = new List<BaseAssetAsyncLoader>();
    private List<ResourceWebRequester> requesters = new List<ResourceWebRequester>();

    public void Init()
    {
        var ab = AssetBundle.LoadFromFile(ResourceUtil.GetFileUrl(MANIFEST_BUNDLE, false, ResourceLocation.Auto, false), 0, BUNDLE_OFFSET);
        if (ab == null)
        {
            Log.Error("manifest not found: " + MANIFEST_BUNDLE);
            return;
        }
        manifest = ab.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
        ab.Unload(false);
    }

    /// <summary>
    /// The bundle of a package path; a path without extension finds its bundle in the manifest.
    /// </summary>
    public string GetBundleName(string path)
    {
        string name = ResourceUtil.AssetBundlePathToAssetBundleName(path);
        if (manifest == null || Path.HasExtension(path))
            return name;
        string prefix = name.Substring(0, name.Length - ".assetbundle".Length) + "_";
        // The rest after the prefix is the extension alone: "twin_big_prefab" is another asset than "twin".
        return manifest.GetAllAssetBundles().FirstOrDefault(b => b.StartsWith(prefix) && b.IndexOf('_', prefix.Length) < 0) ?? name;
    }

    /// <summary>
    /// Starts loading a bundle and its dependencies once; later calls share the same load.
    /// </summary>
    public Task<AssetBundle> LoadBundle(string bundleName, bool sync = false)
    {
        Task<AssetBundle> task;
        if (!bundles.TryGetValue(bundleName, out task))
        {
            if (manifest != null)
            {
                foreach (var dep in manifest.GetAllDependencies(bundleName))
                    LoadBundle(dep, sync);
            }
            string url = ResourceUtil.GetFileUrl(bundleName, true, ResourceLocation.Auto, false);
            task = sync ? Task.FromResult(AssetBundle.LoadFromFile(url, 0, BUNDLE_OFFSET))
                : Task.Run(() => AssetBundle.LoadFromFile(url, 0, BUNDLE_OFFSET));
            bundles.Add(bundleName, task);
        }
        return task;
    }

    public IEnumerable<string> GetDependencies(string bundleName)
    {
        return manifest == null ? new string[0] : manifest.GetAllDependencies(bundleName);
    }

    /// <summary>
    /// Loads at once; with unloadBundle the bundle is closed after the asset is taken from it, and a
    /// later load opens it again.
    /// </summary>
    public UnityEngine.Object LoadAssetSync(string path, ResourceLocation location = ResourceLocation.Auto, bool unloadBundle = false)
    {
        UnityEngine.Object asset;
        if (assetCache.TryGetValue(path, out asset) && asset != null)
            return asset;
        string bundleName = GetBundleName(path);
        foreach (var dep in GetDependencies(bundleName))
            LoadBundle(dep, true).Wait();
        var ab = LoadBundle(bundleName, true).Result;
        asset = ab == null ? null : ab.LoadAsset(ResourceUtil.PackagePathToAssetsPath(path));
        if (unloadBundle && ab != null)
        {
            ab.Unload(false);
            bundles.Remove(bundleName);
        }
        return asset;
    }

    /// <summary>
    /// The callback gets (asset, param) once the asset is loaded; a missing asset gives null.
    /// </summary>
    public BaseAssetAsyncLoader LoadAssetAsync(string path, Action<object, object> callback, object param)
    {
        AssetAsyncLoader loader = AssetAsyncLoader.Get();
        // Update hands every loader back to the pool once it is done, a cached load's at the next frame.
        assetLoaders.Add(loader);
        UnityEngine.Object asset;
        if (assetCache.TryGetValue(path, out asset) && asset != null)
        {
            loader.Init(path, asset, callback, param);
            if (callback != null)
                callback(asset, param);
            return loader;
        }
        loader.Init(path, LoadAssetBundleAsync(GetBundleName(path)), callback, param);
        return loader;
    }

    public BaseAssetBundleAsyncLoader LoadAssetBundleAsync(string bundleName)
    {
        var loader = AssetBundleAsyncLoader.Get();
        loader.Init(bundleName);
        return loader;
    }

    /// <summary>
    /// The loaded asset of that package path, from the cache or its loaded bundle.
    /// </summary>
    public UnityEngine.Object GetAssetCache(string assetName)
    {
        UnityEngine.Object asset;
        if (assetCache.TryGetValue(assetName, out asset) && asset != null)
            return asset;
        Task<AssetBundle> task;
        if (!bundles.TryGetValue(GetBundleName(assetName), out task) || !task.IsCompleted || task.Result == null)
            return null;
        asset = task.Result.LoadAsset(ResourceUtil.PackagePathToAssetsPath(assetName));
        if (asset != null)
            assetCache[assetName] = asset;
        return asset;
    }

    /// <summary>
    /// Fetches a file (or with isAb an asset bundle) from persistent data, the package or the CDN.
    /// </summary>
    public ResourceWebRequester LoadFileAsync(string path, Action<ResourceWebRequester, object> callback = null, object param = null, bool isAb = false, ResourceLocation location = ResourceLocation.Auto)
    {
        string url = ResourceUtil.GetFileUrl(path, isAb, location);
        var requester = new ResourceWebRequester(url, callback, param);
        requesters.Add(requester);
        return requester;
    }

    /// <summary>
    /// A local file's bytes at once; null when it is not on this device.
    /// </summary>
    public byte[] LoadBytes(string path, ResourceLocation location = ResourceLocation.Auto)
    {
        string url = ResourceUtil.GetFileUrl(path, false, location, false);
        return File.Exists(url) ? File.ReadAllBytes(url) : null;
    }

    void Update()
    {
        for (int i = requesters.Count - 1; i >= 0; i--)
        {
            if (requesters[i].Update())
                requesters.RemoveAt(i);
        }
        for (int i = assetLoaders.Count - 1; i >= 0; i--)
        {
            var loader = assetLoaders[i];
            loader.Update();
            if (loader.IsDone())
            {
                assetLoaders.RemoveAt(i);
                loader.Dispose();
            }
        }
    }
}

/// <summary>
/// An asset load in progress.
/// </summary>
[LuaCallCSharp]
public abstract class BaseAssetAsyncLoader
{
    public UnityEngine.Object asset { get; protected set; }
    public bool isDone { get { return IsDone(); } }
    public float progress { get { return Progress(); } }

    public abstract bool IsDone();
    public abstract float Progress();
    public abstract void Update();

    public virtual void Dispose()
    {
        asset = null;
    }
}

/// <summary>
/// An asset bundle load in progress.
/// </summary>
[LuaCallCSharp]
public abstract class BaseAssetBundleAsyncLoader
{
    public AssetBundle assetbundle { get; protected set; }
    public bool isDone { get { return IsDone(); } }
    public float progress { get { return Progress(); } }

    public abstract bool IsDone();
    public abstract float Progress();
    public abstract void Update();
    public abstract void Dispose();
}

/// <summary>
/// Waits for a bundle and its dependencies; pooled like AssetAsyncLoader.
/// </summary>
[LuaCallCSharp]
public class AssetBundleAsyncLoader : BaseAssetBundleAsyncLoader
{
    private static Queue<AssetBundleAsyncLoader> pool = new Queue<AssetBundleAsyncLoader>();
    private List<Task<AssetBundle>> tasks = new List<Task<AssetBundle>>();
    private Task<AssetBundle> main;

    public static AssetBundleAsyncLoader Get()
    {
        return pool.Count > 0 ? pool.Dequeue() : new AssetBundleAsyncLoader();
    }

    public void Init(string bundleName)
    {
        var manager = ResourceManager.Instance;
        main = manager.LoadBundle(bundleName);
        tasks.Clear();
        tasks.Add(main);
        foreach (var dep in manager.GetDependencies(bundleName))
            tasks.Add(manager.LoadBundle(dep));
    }

    public override bool IsDone()
    {
        return tasks.All(t => t.IsCompleted);
    }

    public override float Progress()
    {
        return tasks.Count == 0 ? 1 : (float)tasks.Count(t => t.IsCompleted) / tasks.Count;
    }

    public override void Update()
    {
        if (IsDone())
            assetbundle = main.Result;
    }

    public override void Dispose()
    {
        assetbundle = null;
        main = null;
        tasks.Clear();
        pool.Enqueue(this);
    }
}

/// <summary>
/// Opens a bundle file at once, as the editor reads it from disk.
/// </summary>
[LuaCallCSharp]
public class EditorAssetBundleAsyncLoader : BaseAssetBundleAsyncLoader
{
    public EditorAssetBundleAsyncLoader(string loadUrl)
    {
        assetbundle = AssetBundle.LoadFromFile(loadUrl, 0, ResourceManager.BUNDLE_OFFSET);
    }

    public override bool IsDone()
    {
        return true;
    }

    public override float Progress()
    {
        return 1;
    }

    /// <summary>
    /// The bundle was opened in the constructor, so there is nothing left to advance.
    /// </summary>
    public override void Update()
    {
    }

    public override void Dispose()
    {
        if (assetbundle != null)
            assetbundle.Unload(false);
        assetbundle = null;
    }
}

/// <summary>
/// A file fetched by URL; bytes is null when the request failed.
/// </summary>
[LuaCallCSharp]
public class ResourceWebRequester
{
    private UnityEngine.Networking.UnityWebRequest request;
    private Action<ResourceWebRequester, object> callback;
    private object param;
    private AssetBundle _assetbundle;

    public ResourceWebRequester(string url, Action<ResourceWebRequester, object> callback, object param)
    {
        this.callback = callback;
        this.param = param;
        request = UnityEngine.Networking.UnityWebRequest.Get(url.Contains("://") ? url : "file://" + url);
        request.SendWebRequest();
    }

    public bool isDone { get { return request == null || request.isDone; } }

    public byte[] bytes
    {
        get { return request == null || !request.isDone || request.isNetworkError || request.isHttpError ? null : request.downloadHandler.data; }
    }

    public AssetBundle assetbundle
    {
        get
        {
            var data = bytes;
            if (_assetbundle == null && data != null && data.Length > ResourceManager.BUNDLE_OFFSET)
                _assetbundle = AssetBundle.LoadFromMemory(data.Skip(ResourceManager.BUNDLE_OFFSET).ToArray());
            return _assetbundle;
        }
    }

    /// <summary>
    /// Calls back once the request is done; true when it has.
    /// </summary>
    public bool Update()
    {
        if (!isDone)
            return false;
        if (callback != null)
        {
            var cb = callback;
            callback = null;
            cb(this, param);
        }
        return true;
    }

    public void Dispose()
    {
        if (request != null)
            request.Dispose();
        request = null;
        callback = null;
        param = null;
    }
}
