/// <summary>
/// Lua callback type taking the sending UIButton, and the four button event kinds.
/// </summary>
[XLua.CSharpCallLua]
public delegate void UIButtonEventListener(UIButton sender);

[XLua.LuaCallCSharp]
public enum UIButtonEvent
{
    CLICK,
    DOWN,
    UP,
    EXIT,
}
