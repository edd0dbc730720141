/*
 * Base for UI components: OnInit runs once from Awake, and visible records the flag and sets the
 * GameObject active to match.
 */
using UnityEngine;
[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class UIBase : MonoBehaviour
{
    private bool _visible = false;

    private bool _init = false;

    protected virtual void Awake()
    {
        if (_init)
        {
            return;
        }
        OnInit();
        _init = true;
    }

    protected virtual void OnInit()
    {

    }

    public virtual bool visible
    {
        // Reports the last value set, starting as false, not the GameObject's actual active state.
        get { return _visible; }
        set
        {
            _visible = value;
            gameObject.SetActive(_visible);
        }
    }
}
