using UnityEngine.UI;

/// <summary>
/// Text that ToastItem sizes itself to.
/// </summary>
[XLua.LuaCallCSharp]
public class RichText : Text
{
    [XLua.CSharpCallLua]
    public delegate void StringCallback(string str, int index);
}
