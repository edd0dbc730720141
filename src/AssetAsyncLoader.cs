/*
 * Tracks one asset request in one of two modes. In the first, the asset is already loaded and
 * counts as finished at once. In the second, it waits on an asset bundle loader that Update polls.
 * When the bundle loader finishes, the asset is read from the ResourceManager cache, handed to the
 * callback with its parameter, and the bundle loader is disposed. Instances come from a static
 * queue through Get and go back to it from Dispose.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

[Hotfix]
[LuaCallCSharp(GenFlag.No)]
public class AssetAsyncLoader : BaseAssetAsyncLoader
{
    protected bool isOver;
    protected BaseAssetBundleAsyncLoader assetbundleLoader;
    protected Action<object, object> callback;
    protected object callbackParam;

    public AssetAsyncLoader(int sequence)
    {
        Sequence = sequence;
    }

    #region

    /// <summary>
    /// Dispose puts the loader back here, so a later Get can hand the same instance to another
    /// request.
    /// </summary>
    private static Queue<AssetAsyncLoader> pool = new Queue<AssetAsyncLoader>();
    private static int sequence = 0;

    public static AssetAsyncLoader Get()
    {
        // Sequence grows only when a new instance is made, and a reused loader keeps its first
        // number: two Gets on an empty queue yield 1 and 2.
        return pool.Count > 0 ? pool.Dequeue() : new AssetAsyncLoader(++sequence);
    }

    public static void Recycle(AssetAsyncLoader loader)
    {
        pool.Enqueue(loader);
    }

    #endregion

    public int Sequence { get; protected set; }

    public void Init(string assetName, UnityEngine.Object asset, Action<object, object> callback, object callbackParam)
    {
        AssetName = assetName;
        this.asset = asset;
        assetbundleLoader = null;
        // There is no bundle to wait for, so IsDone reports true from the start.
        isOver = true;
        this.callback = callback;
        this.callbackParam = callbackParam;
    }

    public void Init(string assetName, BaseAssetBundleAsyncLoader loader, Action<object, object> callback,
        object callbackParam)
    {
        AssetName = assetName;
        asset = null;
        // Cleared so IsDone stays false until Update sees the bundle loader finish.
        isOver = false;
        assetbundleLoader = loader;
        this.callback = callback;
        this.callbackParam = callbackParam;
    }

    public string AssetName { get; protected set; }

    public override bool IsDone()
    {
        return isOver;
    }

    public override float Progress()
    {
        return isDone ? 1 : assetbundleLoader.progress;
    }

    public override void Update()
    {
        if (isDone) return;
        // Copies the bundle loader's state, and the steps below run only once it reports finished.
        isOver = assetbundleLoader.isDone;
        if (!isOver) return;
        // The asset is looked up by name in the ResourceManager cache rather than taken from the
        // bundle loader.
        asset = ResourceManager.Instance.GetAssetCache(AssetName);
        if (callback != null) callback.Invoke(asset, callbackParam);

        assetbundleLoader.Dispose();
    }

    public override void Dispose()
    {
        isOver = true;
        AssetName = null;
        asset = null;
        callback = null;
        callbackParam = null;
        // Fields are cleared before requeueing, so a reused instance carries no old asset or
        // callback.
        Recycle(this);
    }
}
