/*
 * A Unity singleton component that wraps UnityEngine.Time values, keeps a server clock and runs
 * per-frame callbacks and millisecond delay timers. Each Update first calls the registered update
 * callbacks with deltaTime. It then measures the scaled game time since the previous Update and
 * passes it to UpdateAllTimers, which advances every TimerObject and removes those whose
 * UpdateTick returns true. Timers sit in a list that drives ticking and in a dictionary keyed by
 * callback that limits each callback to one tracked timer. Destory empties all of these at once.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using System.Collections;

[XLua.LuaCallCSharp]
[XLua.Hotfix]
public class TimeManager : SingletonMono<TimeManager>
{
    /// <summary>
    /// Stores the server time minus local whole seconds since startup, so serverTime keeps
    /// advancing without further updates.
    /// </summary>
    private uint _serverTime = 0;

    public float time
    {
        get
        {
            return Time.time;
        }
    }
    public float unscaledTime
    {
        get
        {
            return Time.unscaledTime;
        }
    }
    public float deltaTime
    {
        get
        {
            return Time.deltaTime;
        }
    }
    public float fixedDeltaTime
    {
        get
        {
            return Time.fixedDeltaTime;
        }
    }
    public float unscaledDeltaTime
    {
        get
        {
            return Time.unscaledDeltaTime;
        }
    }
    public float realtimeSinceStartup
    {
        get
        {
            return Time.realtimeSinceStartup;
        }
    }
    public int frameCount
    {
        get
        {
            return Time.frameCount;
        }
    }
    /// <summary>
    /// Whole-second uint arithmetic. For example, setting 1000 at realtimeSinceStartup 12.7 stores
    /// 988, since the cast truncates to 12; at 17.2 seconds the getter returns 988 + 17 = 1005.
    /// </summary>
    public uint serverTime
    {
        get
        {
            return _serverTime + (uint)(realtimeSinceStartup);
        }
        set
        {
            _serverTime = value - (uint)(realtimeSinceStartup);
        }
    }

    /// <summary>
    /// Maps a callback to the timer last added for it through AddDelay, and is what enforces the
    /// one-timer-per-callback rule.
    /// </summary>
    private Dictionary<CallBack, TimerObject> _TimerDict = new Dictionary<CallBack, TimerObject>();

    [field: NonSerialized]
    private event CallBack updateEvent = null;
    [field: NonSerialized]
    private event CallBack fixedUpdateEvent = null;

    /// <summary>
    /// Update callbacks get Time.deltaTime and fixed-update callbacks get Time.fixedDeltaTime as
    /// their single argument.
    /// </summary>
    [XLua.CSharpCallLua]
    public delegate void CallBack(params object[] param);

    protected void Awake()
    {
        // Seeds the tick counter so the first Update measures from Awake rather than from zero.
        _TickTimeCounter = Time.time;
    }

    /// <summary>
    /// Each callback may own only one tracked timer, so a repeat add returns -1 unless that timer is
    /// firing for the last time. A loop of 1 fires once, a loop above 1 repeats, and a loop of 0 or
    /// less never ends.
    /// </summary>
    public int AddDelay(string key, float duration, CallBack callback, int loop = 1, params object[] args)
    {
        if(_TimerDict.ContainsKey(callback) && !_TimerDict[callback].Finished)
        {
            return -1;
        }

        int guid = GetGuid();
        TimerObject obj = null;
        // Durations are turned into whole milliseconds by truncation, so 0.0125 s becomes 12 ms.
        if(loop == 1)
        {
            obj = new TimerObject(key, guid, 0, (int)(duration * 1000), 0, callback, args);
            obj.TimerType = TimerType.OneDelay;
        }
        else if(loop > 1)
        {
            // The fourth argument covers all loops and the fifth one interval. For example, 0.5 s
            // with loop 3 passes 1500 and 500.
            obj = new TimerObject(key, guid, 0, (int)(duration * loop * 1000), (int)(duration * 1000), callback, args);
            obj.TimerType = TimerType.LoopDelay;
        }
        else
        {
            // A fourth argument of 0 with a nonzero fifth is paired with the unlimited timer type.
            obj = new TimerObject(key, guid, 0, 0, (int)(duration * 1000), callback, args);
            obj.TimerType = TimerType.LoopDelayUnlimited;
        }

        _TimerList.Add(obj);
        _TimerDict[callback] = obj;

        return guid;
    }

    public bool ContainDelay(CallBack callback)
    {
        return _TimerDict.ContainsKey(callback);
    }

    /// <summary>
    /// Returns null when the callback has no tracked timer. Timers from AddDelayUnsafe are not in
    /// the dictionary and cannot be found this way.
    /// </summary>
    public TimerObject RemoveDelay(CallBack callback)
    {
        TimerObject obj = null;
        if(_TimerDict.ContainsKey(callback))
        {
            obj = _TimerDict[callback];
            if (_TimerList.Contains(obj))
            {
                _TimerList.Remove(obj);
            }
            _TimerDict.Remove(callback);
        }

        return obj;
    }

    /// <summary>
    /// Finds the first timer with this guid by linear search. The dictionary entry is dropped only
    /// if it still points to this timer, so a newer timer for the same callback stays tracked.
    /// </summary>
    public TimerObject RemoveDelay(int guid)
    {
        TimerObject obj = null;
        for(int i = 0; i < _TimerList.Count; i++)
        {
            if(_TimerList[i].TimerGuid == guid)
            {
                obj = _TimerList[i];
                break;
            }
        }

        if(obj != null)
        {
            _TimerList.Remove(obj);
            if(_TimerDict.ContainsKey(obj.Callback) && _TimerDict[obj.Callback] == obj)
            {
                _TimerDict.Remove(obj.Callback);
            }
        }

        return obj;
    }

    public int AddDelayOnce(string key, float duration, CallBack callback, params object[] args)
    {
        return AddDelay(key, duration, callback, 1, args);
    }

    /// <summary>
    /// Skips the dictionary, so one callback may own any number of these timers. Only
    /// RemoveDelay(int) can cancel them, and ContainDelay does not see them.
    /// </summary>
    public int AddDelayUnsafe(string key, float duration, CallBack callback, params object[] args)
    {
        int guid = GetGuid();
        TimerObject obj = new TimerObject(key, guid, 0, (int)(duration * 1000), 0, callback, args);
        obj.TimerType = TimerType.OneDelay;
        
        _TimerList.Add(obj);

        return guid;
    }

    /// <summary>
    /// Returns the Coroutine so the caller can stop it before it fires.
    /// </summary>
    public Coroutine AddCallEndOfFrame(CallBack callback, params object[] param)
    {
        return StartCoroutine(WaitForEndOfFrame(callback, param));
    }
    private IEnumerator WaitForEndOfFrame(CallBack callback, params object[] param)
    {
        yield return new WaitForEndOfFrame();
        callback(param);
    }

    public Coroutine AddCallNextFrame(CallBack callback, params object[] param)
    {
        return StartCoroutine(WaitForNextFrame(callback, param));
    }
    private IEnumerator WaitForNextFrame(CallBack callback, params object[] param)
    {
        // Yielding null resumes on the next frame, after that frame's Update.
        yield return null;
        callback(param);
    }

    public void AddUpdate(string key, CallBack callback)
    {
        // += would add the same delegate a second time, so the check keeps each callback
        // registered at most once.
        if(!HasEvent(updateEvent, callback))
        {
            updateEvent += callback;
        }
    }

    public void RemoveUpdate(CallBack callback)
    {
        if (HasEvent(updateEvent, callback))
        {
            updateEvent -= callback;
        }
    }

    public void AddFixedUpdate(string key, CallBack callback)
    {
        if (!HasEvent(fixedUpdateEvent, callback))
        {
            fixedUpdateEvent += callback;
        }
    }

    public void RemoveFixedUpdate(CallBack callback)
    {
        if (HasEvent(fixedUpdateEvent, callback))
        {
            fixedUpdateEvent -= callback;
        }
    }

    /// <summary>
    /// Delegate equality matches the same method on the same target, so a new delegate built from
    /// the same method still counts as present.
    /// </summary>
    private bool HasEvent(CallBack callbacks, CallBack callback)
    {
        if (callbacks != null)
        {
            var delegates = callbacks.GetInvocationList();
            for (int i = delegates.Length - 1; i >= 0; i--)
            {
                if (delegates[i] == callback)
                {
                    return true;
                }
            }
        }

        return false;
    }

    private void FixedUpdate()
    {
        if (fixedUpdateEvent != null)
        {
            fixedUpdateEvent(Time.fixedDeltaTime);
        }
    }

    private List<TimerObject> _TimerList = new List<TimerObject>();
    private List<TimerObject> _RemoveList = new List<TimerObject>();
    private int _GuidIndex = 0;
    private float _TickTimeCounter;
    private float _LeftMs;
    private void Update()
    {
        if (updateEvent != null)
        {
            updateEvent(Time.deltaTime);
        }

        // Time.time is scaled, so timers slow with Time.timeScale and stop while it is 0.
        float tick = Time.time - _TickTimeCounter;
        _TickTimeCounter = Time.time;

        UpdateAllTimers(tick);
    }

    public void UpdateAllTimers(float tick)
    {
        // Whole ms are passed on and the fraction is carried to the next call. For example, 0.0169 s
        // becomes 16 ms and 0.9 ms is kept.
        float ms = tick * 1000 + _LeftMs;
        int wholeMs = (int)ms;
        _LeftMs = ms - wholeMs;
        // Finished timers are gathered first and removed in a second pass, so the list is not
        // changed while it is being indexed.
        for(int i = 0; i < _TimerList.Count; i++)
        {
            TimerObject timerObj = _TimerList[i];
            if (timerObj.UpdateTick(wholeMs))
            {
                _RemoveList.Add(timerObj);
            }
        }

        for(int i = 0; i < _RemoveList.Count; i++)
        {
            // Only the entry of this very timer: a timer added since under the same callback stays.
            if(_TimerDict.ContainsKey(_RemoveList[i].Callback) && _TimerDict[_RemoveList[i].Callback] == _RemoveList[i])
            {
                _TimerDict.Remove(_RemoveList[i].Callback);
            }
            _TimerList.Remove(_RemoveList[i]);
        }

        _RemoveList.Clear();
    }

    private int GetGuid()
    {
        // Guids count up from 0 and are never reused, not even after Destory.
        return _GuidIndex++;
    }

    public void Destory()
    {
        _TimerDict.Clear();
        _TimerList.Clear();
        _RemoveList.Clear();
        updateEvent = null;
        fixedUpdateEvent = null;
    }
}
