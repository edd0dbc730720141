/*
 * A ScriptableObject asset holding one serialized Sprite, exposed to C# and Lua through a plain
 * read-write property.
 */
using UnityEngine;
using XLua;

/// <summary>
/// Sprite管理
/// </summary>
[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class SpriteHolder : ScriptableObject
{
    [SerializeField]
    private Sprite _sprite;

    public Sprite sprite
    {
        get
        {
            return this._sprite;
        }
        set
        {
            this._sprite = value;
        }
    }

}
