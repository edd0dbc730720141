/*
 * Keeps a list of wrapped items for one pool and lends them out by flipping each wrapper's isUsed
 * flag. Spawn reuses a free wrapper, searching round-robin from the last position. If none is
 * free, it builds a new wrapper of the configured type, whose OnCreate makes the item from the
 * template. Unspawn finds the wrapper holding a given item. Release lets every wrapper clean up,
 * destroys the root and empties the list.
 */
using System;
using System.Collections.Generic;
using XLua;

[Hotfix]
[LuaCallCSharp(GenFlag.No)]
public class ObjectPool<T>
{
    private string poolName;
    private T poolRoot;
    private T poolObject;
    private Type poolType;
    /// <summary>
    /// Position of the last wrapper Spawn checked; the next search starts just after it.
    /// </summary>
    private int lastIndex;

    private readonly List<PoolObject<T>> mPoolObjs = new List<PoolObject<T>>();

    public ObjectPool(string poolName, T poolRoot, T poolObject, Type type = null)
    {
        this.poolName = poolName;
        this.poolRoot = poolRoot;
        this.poolObject = poolObject;
        poolType = type;
    }

    public PoolObject<T> Spawn()
    {
        PoolObject<T> po = null;
        // Checks each wrapper once, wrapping past the end: with 3 wrappers and lastIndex 2, the
        // first step moves it to 3, which resets to 0.
        for (var i = 0; i < mPoolObjs.Count; i++)
        {
            lastIndex++;
            if (lastIndex > mPoolObjs.Count - 1) lastIndex = 0;

            if (mPoolObjs[lastIndex].isUsed) continue;

            po = mPoolObjs[lastIndex];
            break;
        }

        // Either every wrapper is in use or none exist yet, so the pool grows by one.
        if (po == null)
        {
            po = CreatePoolObject();
        }

        po.OnSpawn();
        return po;
    }

    //创建
    private PoolObject<T> CreatePoolObject()
    {
        // poolType must be a PoolObject<T> subclass with a parameterless constructor; any other
        // type gives null from the as cast.
        var poolObj = Activator.CreateInstance(poolType) as PoolObject<T>;
        poolObj.isUsed = false;
        poolObj.parent = poolRoot;
        poolObj.item = poolObj.OnCreate(poolObject);
        mPoolObjs.Add(poolObj);
        return poolObj;
    }

    public void Unspawn(T obj)
    {
        if (obj == null) return;

        for (var i = 0; i < mPoolObjs.Count; i++)
        {
            var item = mPoolObjs[i].item;
            if (!item.Equals(obj)) continue;
            // An item that is already free is skipped, so returning it twice leaves its state
            // unchanged.
            if (!mPoolObjs[i].isUsed) continue;
            mPoolObjs[i].OnUnspawn();
            break;
        }
    }

    public void Release()
    {
        for (var i = 0; i < mPoolObjs.Count; i++)
        {
            if (mPoolObjs[i] == null) continue;
            mPoolObjs[i].OnRelease();
        }

        // The pool's root goes too, with the prefab under it, so the name can be created again.
        UnityEngine.Object.Destroy(poolRoot as UnityEngine.Object);
        mPoolObjs.Clear();
    }

    public int Count { get { return mPoolObjs.Count; } }
}
