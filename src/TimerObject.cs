/// <summary>
/// OneDelay fires once after the total time, LoopDelay every interval until the total, and
/// LoopDelayUnlimited every interval for ever.
/// </summary>
public enum TimerType
{
    OneDelay,
    LoopDelay,
    LoopDelayUnlimited,
}

[XLua.LuaCallCSharp]
public class TimerObject
{
    public string Key;
    public int TimerGuid;
    public TimerType TimerType;
    public TimeManager.CallBack Callback;
    /// <summary>True from the last call back on, so that call may add a new timer for the same callback.</summary>
    public bool Finished;
    private int _elapsed;
    private int _lastFire;
    private int _total;
    private int _interval;
    private object[] _args;

    public TimerObject(string key, int guid, int elapsed, int total, int interval, TimeManager.CallBack callback, object[] args)
    {
        Key = key;
        TimerGuid = guid;
        _elapsed = elapsed;
        _lastFire = elapsed;
        _total = total;
        _interval = interval;
        Callback = callback;
        _args = args;
    }

    /// <summary>
    /// Advances the timer by ms and calls back as often as its type says; true once it is finished.
    /// </summary>
    public bool UpdateTick(int ms)
    {
        _elapsed += ms;
        if (TimerType == TimerType.OneDelay)
        {
            if (_elapsed < _total)
                return false;
            Finished = true;
            Callback(_args);
            return true;
        }
        if (_interval <= 0)
        {
            Finished = TimerType == TimerType.LoopDelay;
            Callback(_args);
            return Finished;
        }
        while (_elapsed - _lastFire >= _interval)
        {
            _lastFire += _interval;
            Finished = TimerType == TimerType.LoopDelay && _lastFire >= _total;
            Callback(_args);
            if (Finished)
                return true;
        }
        return false;
    }
}
