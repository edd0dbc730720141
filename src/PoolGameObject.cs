/*
 * Wraps a GameObject clone for ObjectPool. OnCreate instantiates it under the pool root, spawning
 * shows it, unspawning puts it back under the root with a reset transform and hides it, and
 * release destroys it.
 */
using UnityEngine;
using XLua;

[Hotfix]
[LuaCallCSharp(GenFlag.No)]
public class PoolGameObject : PoolObject<GameObject>
{
    /// <summary>
    /// Static, so the counter runs across all pools: clones are named 0, 1, 2 in creation order
    /// whatever pool they belong to.
    /// </summary>
    private static int index = 0;

    public PoolGameObject()
    {
    }

    public override GameObject OnCreate(GameObject poolObject)
    {
        var go = Object.Instantiate(poolObject);
        go.transform.SetParent(parent.transform);
        go.transform.localScale = Vector3.one;
        go.transform.position = Vector3.zero;
        go.transform.rotation = Quaternion.identity;
        go.name = (index++).ToString();
        return go;
    }

    public override void OnSpawn()
    {
        base.OnSpawn();
        item.SetActive(true);
    }

    public override void OnUnspawn()
    {
        base.OnUnspawn();
        // Reparents to the root in case the caller moved the clone elsewhere while it was in use.
        item.transform.SetParent(parent.transform);
        item.transform.localScale = Vector3.one;
        item.transform.position = Vector3.zero;
        item.transform.rotation = Quaternion.identity;
        item.SetActive(false);
    }

    public override void OnRelease()
    {
        base.OnRelease();
        Object.Destroy(item);
    }
}
