/*
 * GetEdge returns a Rect built from four zero edge values, so every field of the result is zero.
 */
using UnityEngine;

[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class SafeAreaUtils
{
    static public Rect GetEdge()
    {
        float left = 0;
        float top = 0;
        float right = 0;
        float bottom = 0;

        return new Rect(left, top, right, bottom);
    }
}
