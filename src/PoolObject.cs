/*
 * Base wrapper that ObjectPool drives. isUsed is the only flag the pool reads: OnSpawn sets it,
 * and OnUnspawn and OnRelease clear it. Subclasses override the hooks to make and manage the item.
 */
using XLua;

[Hotfix]
[LuaCallCSharp(GenFlag.No)]
public class PoolObject<T>
{
    private bool _isUsed;
    private T _item;
    private T _parent;

    public bool isUsed
    {
        get { return _isUsed; }
        set { _isUsed = value; }
    }

    public T item
    {
        get { return _item; }
        set { _item = value; }
    }

    public T parent
    {
        get { return _parent; }
        set { _parent = value; }
    }

    public virtual T OnCreate(T poolObject)
    {
        // Makes no item, so a subclass has to override this for the pool to hold anything.
        return default(T);
    }

    public virtual void OnUnspawn()
    {
        isUsed = false;
    }

    public virtual void OnSpawn()
    {
        isUsed = true;
    }

    public virtual void OnRelease()
    {
        isUsed = false;
    }
}
