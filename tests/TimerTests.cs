/*
 * Tests for TimeManager: delayed callbacks with loop counts, removal by callback or guid, unsafe
 * delays that allow one callback twice, per-frame and fixed-update subscribers, next-frame and
 * end-of-frame calls, and a server clock kept as an offset from realtime. GameHost.Frames(n, dt)
 * steps the loop with a fixed delta, so the firing times below are sums of those deltas. Record
 * keeps every call's params for checking.
 */
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

public class TimerTests
{
    readonly TimeManager timers;
    readonly List<object[]> calls = new List<object[]>();

    public TimerTests()
    {
        GameHost.Boot();
        timers = TimeManager.Instance;
    }

    void Record(params object[] args) { calls.Add(args); }

    [Fact]
    public void DelaysFireOnceLoopOrRunUntilRemoved()
    {
        TimeManager.CallBack once = Record;
        // After the name, delay and callback come the loop count (1) and the params "a" and 1 that
        // the callback receives; the result is a guid of 0 or more.
        int guid = timers.AddDelay("once", 0.1f, once, 1, "a", 1);
        Assert.True(guid >= 0);
        // The same callback is refused with -1, even under another name.
        Assert.Equal(-1, timers.AddDelay("again", 0.1f, once));
        // 0.05 s is short of the delay; 3 more frames bring the total to 0.2 s, so the callback
        // fires once and the entry is removed.
        GameHost.Frames(1, 0.05f);
        Assert.Empty(calls);
        GameHost.Frames(3, 0.05f);
        Assert.Single(calls);
        Assert.Equal(new object[] { "a", 1 }, calls[0]);
        Assert.False(timers.ContainDelay(once));

        calls.Clear();
        TimeManager.CallBack looped = Record;
        // A loop count of 3 fires three times within 0.5 s and then removes the entry.
        timers.AddDelay("loop", 0.1f, looped, 3);
        GameHost.Frames(10, 0.05f);
        Assert.Equal(3, calls.Count);
        Assert.False(timers.ContainDelay(looped));

        calls.Clear();
        TimeManager.CallBack forever = Record;
        // A loop count of 0 repeats until removed: 12 × 0.05 = 0.6 s gives 5 or 6 calls, depending
        // on float rounding at the boundary.
        timers.AddDelay("forever", 0.1f, forever, 0);
        GameHost.Frames(12, 0.05f);
        Assert.InRange(calls.Count, 5, 6);
        Assert.NotNull(timers.RemoveDelay(forever));
        int count = calls.Count;
        GameHost.Frames(6, 0.05f);
        Assert.Equal(count, calls.Count);

        calls.Clear();
        TimeManager.CallBack fraction = Record;
        timers.AddDelay("fraction", 0.1f, fraction);
        // 6 × 0.0169 = 0.1014 s just passes 0.1, whereas five frames (0.0845 s) do not, so the
        // single call shows that time accumulates across frames.
        GameHost.Frames(6, 0.0169f);
        Assert.Single(calls);

        calls.Clear();
        int again = -2;
        TimeManager.CallBack repeat = null;
        // The callback re-adds itself during its first run and is accepted, so an entry that is
        // firing no longer counts as a duplicate. The second run does not re-add it, which gives
        // two calls.
        repeat = p => { calls.Add(p); if (calls.Count == 1) again = timers.AddDelay("repeat", 0.1f, repeat); };
        timers.AddDelay("repeat", 0.1f, repeat);
        GameHost.Frames(10, 0.05f);
        Assert.True(again >= 0);
        Assert.Equal(2, calls.Count);
        Assert.False(timers.ContainDelay(repeat));
    }

    [Fact]
    public void RemoveByGuidAndUnsafeDelaysThatRepeat()
    {
        TimeManager.CallBack cb = Record;
        int guid = timers.AddDelay("byGuid", 0.1f, cb);
        Assert.Same(cb, timers.RemoveDelay(guid).Callback);
        Assert.False(timers.ContainDelay(cb));

        // Unsafe delays skip the duplicate check, so each entry is tracked by its own guid.
        // Removing the first leaves the second, which fires with 2, and a finished entry can no
        // longer be removed (null).
        int first = timers.AddDelayUnsafe("unsafe", 0.1f, cb, 1);
        int second = timers.AddDelayUnsafe("unsafe", 0.1f, cb, 2);
        timers.RemoveDelay(first);
        GameHost.Frames(4, 0.05f);
        Assert.Single(calls);
        Assert.Equal(new object[] { 2 }, calls[0]);
        Assert.Null(timers.RemoveDelay(second));
    }

    [Fact]
    public void UpdateSubscribersAndFrameCalls()
    {
        TimeManager.CallBack update = Record;
        timers.AddUpdate("u", update);
        // The second AddUpdate with the same callback is ignored, giving one call per frame with
        // that frame's delta as its argument.
        timers.AddUpdate("u", update);
        GameHost.Frames(2, 0.05f);
        Assert.Equal(2, calls.Count);
        Assert.Equal(0.05f, (float)calls[0][0], 3);
        timers.RemoveUpdate(update);
        calls.Clear();

        TimeManager.CallBack fixedUpdate = Record;
        // Fixed-update callbacks receive Time.fixedDeltaTime, and removal stops them after the one
        // frame.
        timers.AddFixedUpdate("f", fixedUpdate);
        GameHost.Frames(1);
        timers.RemoveFixedUpdate(fixedUpdate);
        GameHost.Frames(1);
        Assert.Single(calls);
        Assert.Equal(Time.fixedDeltaTime, calls[0][0]);
        calls.Clear();

        var order = new List<string>();
        // Both calls wait for the next frame; the next-frame call runs before the end-of-frame
        // one, and each gets its param.
        timers.AddCallNextFrame(p => order.Add("next:" + p[0]), "n");
        timers.AddCallEndOfFrame(p => order.Add("end:" + p[0]), "e");
        Assert.Empty(order);
        GameHost.Frames(1);
        Assert.Equal(new[] { "next:n", "end:e" }, order);
    }

    [Fact]
    public void ServerTimeIsAnOffsetFromRealtime()
    {
        // Setting serverTime stores an offset from realtime, and reading it adds the whole seconds
        // elapsed since then. It reads 1000 or 1001 right away and grows once realtime passes the
        // next second, which is waited for up to 3 s.
        timers.serverTime = 1000;
        uint second = (uint)Time.realtimeSinceStartup;
        Assert.InRange(timers.serverTime, 1000u, 1001u);
        Assert.True(SpinWait.SpinUntil(() => (uint)Time.realtimeSinceStartup > second, 3000));
        Assert.True(timers.serverTime > 1000u);
    }
}
