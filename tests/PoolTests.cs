/*
 * Tests the two pools. ObjectPoolManager keeps named pools of GameObjects: a pool is created from
 * a prefab, objects are popped, pushed back to be reset and reused, and the pool is released.
 * InstancePool hands back plain objects that were recycled, calling OnRecycle for subclasses that
 * override it.
 */
using System;
using UnityEngine;
using Xunit;

public class PoolTests
{
    public PoolTests() { GameHost.Boot(); }

    [Fact]
    public void PoolsReuseRoundRobinResetOnReturnAndRelease()
    {
        var pools = ObjectPoolManager.Instance;
        var prefab = new GameObject("Coin");
        pools.CreatePool("CoinPool", prefab);
        Assert.True(pools.IsExistPool("CoinPool"));
        // The prefab itself is moved under a GameObject named after the pool.
        Assert.Equal("CoinPool", prefab.transform.parent.name);

        var a = pools.Pop("CoinPool");
        var b = pools.Pop("CoinPool", "named");
        Assert.NotSame(prefab, a);
        // Pop without a name gives the instance a numeric name.
        Assert.True(int.TryParse(a.name, out _));
        Assert.Equal("named", b.name);
        Assert.NotSame(a, b);
        Assert.True(a.activeSelf);

        var holder = new GameObject("holder").transform;
        a.transform.SetParent(holder);
        a.transform.localScale = new Vector3(3, 3, 3);
        // Push deactivates the object, moves it back under the pool object and resets its scale to
        // one.
        pools.Push("CoinPool", a);
        Assert.False(a.activeSelf);
        Assert.Equal("CoinPool", a.transform.parent.name);
        Assert.Equal(Vector3.one, a.transform.localScale);
        pools.Push("CoinPool", b);
        // After pushing a and then b, the next pops return b and then a.
        Assert.Same(b, pools.Pop("CoinPool"));
        Assert.Same(a, pools.Pop("CoinPool"));

        // Release drops the pool at once and destroys the prefab and its instances at the end of
        // the frame. Popping from the released pool then throws.
        pools.Release("CoinPool");
        Assert.False(pools.IsExistPool("CoinPool"));
        GameHost.Frames(1);
        Assert.True(a == null && b == null && prefab == null);
        Assert.Throws<Exception>(() => pools.Pop("CoinPool"));
    }

    class Pooled : InstancePool<Pooled>
    {
        public int recycled;
        protected override void OnRecycle() { recycled++; }
    }

    [Fact]
    public void InstancePoolsHandBackRecycledObjects()
    {
        var first = InstancePool<Pooled>.Get();
        InstancePool<Pooled>.Recycle(first);
        // Recycling null is ignored: the count stays 1, and the next Get still returns first.
        InstancePool<Pooled>.Recycle(null);
        Assert.Equal(1, first.recycled);
        Assert.Same(first, InstancePool<Pooled>.Get());
        // The pool held one object, so the next Get creates a new one.
        Assert.NotSame(first, InstancePool<Pooled>.Get());

        var plain = new System.Text.StringBuilder();
        // Types that don't derive from InstancePool can be pooled too.
        InstancePool<System.Text.StringBuilder>.Recycle(plain);
        Assert.Same(plain, InstancePool<System.Text.StringBuilder>.Get());
    }
}
