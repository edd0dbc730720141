using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Pool shared per closed type T through a static queue; the queue is unbounded.
/// </summary>
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
public class InstancePool<T> where T : new()
{
    static Queue<T> queue = new Queue<T>();

    public static T Get()
    {
        if (queue.Count > 0)
        {
            return queue.Dequeue();
        }
        else
        {
            return new T();
        }
    }

    /// <summary>
    /// Null objects are ignored rather than pooled; OnRecycle runs only for types derived from this pool.
    /// </summary>
    public static void Recycle(T obj)
    {
        if (obj != null)
        {
            (obj as InstancePool<T>)?.OnRecycle();
            queue.Enqueue(obj);
        }
    }

    protected virtual void OnRecycle()
    {

    }
}
