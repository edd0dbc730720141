/*
 * Keeps named GameObject pools under this component's transform. CreatePool makes an empty root
 * GameObject for the name and moves the template prefab under it, placed at -1000 on each axis. It
 * then registers an ObjectPool that wraps clones in PoolGameObject. Pop hands out a clone from a
 * pool that must already exist and Push returns one. Release and ReleaseAll destroy pools and drop
 * their names.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

[Hotfix]
[LuaCallCSharp(GenFlag.No)]
public class ObjectPoolManager : SingletonMono<ObjectPoolManager>
{
    private readonly Dictionary<string, ObjectPool<GameObject>> mObjectPools;

    public ObjectPoolManager()
    {
        mObjectPools = new Dictionary<string, ObjectPool<GameObject>>();
    }

    public void CreatePool(string poolName, GameObject prefab, Type type = null)
    {
        // A second CreatePool with a name already in use is ignored, keeping the first pool and
        // its prefab.
        if (mObjectPools.ContainsKey(poolName))
        {
            Log.Debug("Pool:" + poolName + "已存在");
            return;
        }

        if (prefab == null)
        {
            Log.Debug("prefab不能为空");
            return;
        }

        var poolRoot = new GameObject(poolName);
        poolRoot.transform.localScale = Vector3.one;
        poolRoot.transform.position = Vector3.zero;
        poolRoot.transform.rotation = Quaternion.identity;
        // Pool roots sit under this manager, so its hierarchy holds every pool.
        poolRoot.transform.SetParent(transform);
        prefab.transform.SetParent(poolRoot.transform);
        // Puts the template well away from the origin, where clones are reset to.
        prefab.transform.position = Vector3.one * -1000;

        var pool = new ObjectPool<GameObject>(poolName, poolRoot, prefab, typeof(PoolGameObject));
        mObjectPools.Add(poolName, pool);
        //入池
        Push(poolName, prefab);
    }

    public bool IsExistPool(string poolName)
    {
        return mObjectPools.ContainsKey(poolName);
    }

    public void Push(string poolName, GameObject prefab)
    {
        // Unknown pool names are ignored here, unlike Pop, which throws.
        if (mObjectPools.ContainsKey(poolName)) mObjectPools[poolName].Unspawn(prefab);
    }

    public GameObject Pop(string poolName, string objectName = null)
    {
        if (!mObjectPools.ContainsKey(poolName)) throw new Exception("请先CreatePool:" + poolName);
        var poolObject = mObjectPools[poolName].Spawn();

        var obj = poolObject.item;
        // Without objectName the clone keeps the numeric name PoolGameObject.OnCreate gave it.
        if (objectName != null) obj.name = objectName;
        return obj;
    }

    public void Release(string poolName)
    {
        if (mObjectPools.ContainsKey(poolName))
        {
            mObjectPools[poolName].Release();
            // Removing the entry lets CreatePool use the name again.
            mObjectPools.Remove(poolName);
        }
    }

    public void ReleaseAll()
    {
        foreach (var pool in mObjectPools) pool.Value.Release();
        mObjectPools.Clear();
    }
}
