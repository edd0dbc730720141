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
            Callback(_args);
            return true;
        }
        if (_interval <= 0)
        {
            Callback(_args);
            return TimerType == TimerType.LoopDelay;
        }
        while (_elapsed - _lastFire >= _interval)
        {
            _lastFire += _interval;
            Callback(_args);
            if (TimerType == TimerType.LoopDelay && _lastFire >= _total)
                return true;
        }
        return false;
    }
}
