/*
 * UIPanel binds a Unity canvas panel to a Lua object. On init it makes sure a Canvas and
 * GraphicRaycaster exist, strips "(Clone)" from the object name, requires the Lua module of that
 * name, builds an instance with its "new" function, and caches the instance's Show, Hide, OnReset,
 * OnUpdate, SetData and OnDestory functions as delegates. Show, Hide, SetData, OnReset and the
 * per-frame Update forward to those delegates, always passing the Lua instance first. A panel
 * keeps a list of child panels found or loaded by name under its transform; a child whose Lua side
 * isn't bound yet stores its parent's table, data and sorting order, which LuaInit applies once it
 * binds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using IngameDebugConsole;
using XLua;

[Hotfix]
[LuaCallCSharp]
public class UIPanel : UIBase
{
    private Canvas _canvas;
    private Animator _animator;
    private float deltaTime;
    /// <summary>
    /// Set by the parent's ShowSubpanel; OnDisable reads it so children never trigger UIManager's
    /// mutex close.
    /// </summary>
    private bool isSubpanel;

    private System.Action<LuaTable> lua_Show;
    private System.Action<LuaTable> lua_Hide;
    private System.Action<LuaTable> lua_OnReset;
    private System.Action<LuaTable, float> lua_OnUpdate;
    private System.Action<LuaTable, object> lua_SetData;
    private System.Action<LuaTable> lua_OnDestory;
    private LuaTable lua_UIPanel;
    private LuaTable lua_panel;
    /// <summary>
    /// Pending parent table, data and sorting order for a child that was shown before its Lua
    /// instance existed; LuaInit reads them.
    /// </summary>
    private LuaTable lua_subpanelParent;
    private object lua_subpanelParentParam;
    private int lua_subpanelParentSortingOrder;
    /// <summary>
    /// Reads the instance's "visible" field with no null check on lua_panel; IsShow uses it for
    /// children.
    /// </summary>
    private bool lua_visible { get { return lua_panel.Get<bool>("visible"); } }

    private List<UIPanel> subpanels = new List<UIPanel>();

    private string _sortingLayerName;
    private int _sortingOrder;

    /// <summary>
    /// The getter prefers the live canvas value; the setter caches the value and, when a canvas
    /// exists, turns on overrideSorting so the canvas sorts on its own rather than inheriting the
    /// parent canvas order.
    /// </summary>
    public string sortingLayerName
    {
        get
        {
            if (_canvas != null)
            {
                return _canvas.sortingLayerName;
            }
            return _sortingLayerName;
        }

        set
        {
            _sortingLayerName = value;
            if (_canvas != null)
            {
                _canvas.overrideSorting = true;
                _canvas.sortingLayerName = _sortingLayerName;
            }
        }
    }
    public int sortingOrder
    {
        get
        {
            if (_canvas != null)
            {
                return _canvas.sortingOrder;
            }
            return _sortingOrder;
        }

        set
        {
            _sortingOrder = value;
            if (_canvas != null)
            {
                _canvas.overrideSorting = true;
                _canvas.sortingOrder = _sortingOrder;
            }
        }
    }

    public LuaTable luaThis
    {
        get
        {
            return lua_panel;
        }
    }

    protected override void OnInit()
    {
        base.OnInit();
        _canvas = transform.GetOrAddComponent<Canvas>();
        transform.GetOrAddComponent<GraphicRaycaster>();

        // The name must match the Lua module name and the UIManager key, e.g. "BagPanel(Clone)"
        // becomes "BagPanel".
        name = name.Replace("(Clone)", string.Empty);

        LuaInit(name);
    }

    protected virtual void OnDisable()
    {
        // Only top-level panels tell UIManager they closed.
        if (!isSubpanel)
            Singleton<UIManager>.Instance.MutexPanel(name, (int)UIManager.MutexType.Close);
    }

    public void LuaInit(string panelName)
    {
        // The instance is built only once; a second call skips this block and just re-reads the
        // delegates. Lua caches the module in package.loaded, so require returns the same module
        // table until that entry is cleared, and its Instance field is overwritten with the new
        // object.
        if (lua_panel == null)
        {
            lua_UIPanel = Global.luaEnv.Global.Get<System.Func<string, LuaTable>>("require")(panelName);
            var func = lua_UIPanel.Get<System.Func<Transform, LuaTable>>("new");
            lua_panel = func(transform);
            lua_UIPanel.Set<string, LuaTable>("Instance", lua_panel);
        }

        // If "new" gave nil, no delegates are bound, and Show and Hide fall back to the visible
        // property.
        if (lua_panel == null)
            return;

        lua_panel.Get("Show", out lua_Show);
        lua_panel.Get("Hide", out lua_Hide);
        lua_panel.Get("OnReset", out lua_OnReset);
        lua_panel.Get("OnUpdate", out lua_OnUpdate);
        lua_panel.Get("SetData", out lua_SetData);
        lua_panel.Get("OnDestory", out lua_OnDestory);
        // 子界面
        if (lua_subpanelParent != null)
        {
            lua_panel.Set<string, LuaTable>("parent", lua_subpanelParent);
            sortingOrder = lua_subpanelParentSortingOrder + 1;
            SetData(lua_subpanelParentParam);
            Show();
        }
    }

    public virtual void SetData(object param)
    {
        if (lua_SetData != null)
        {
            lua_SetData(lua_panel, param);
        }
    }

    /// <summary>
    /// 会自动添加组件
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="child"></param>
    /// <returns></returns>
    public T GetComponent<T>(string child) where T : MonoBehaviour
    {
        // Find takes a path relative to this panel; a missing child gives null instead of adding a
        // component anywhere.
        Transform trans = transform.Find(child);

        if (trans == null)
            return default(T);

        return trans.GetOrAddComponent<T>();
    }

    public T GetComponent<T>(Transform childTransform) where T : MonoBehaviour
    {
        if (childTransform == null)
            return default(T);

        return childTransform.GetOrAddComponent<T>();
    }


    public virtual void Show()
    {
        // With no Lua Show, the visible setter is used; if a Lua instance exists but lacks Show,
        // that setter logs an error and leaves visibility unchanged.
        if (lua_Show != null)
        {
            lua_Show(lua_panel);
        }
        else
        {
            visible = true;
        }

    }
    public virtual void Hide()
    {
        if (lua_Hide != null)
        {
            lua_Hide(lua_panel);
        }
        else
        {
            visible = false;
        }
    }

    public virtual void Hide(bool destroy)
    {
        Hide();
        if (destroy)
        {
            Destroy();
        }
    }

    public virtual void OnReset()
    {
        if (lua_OnReset != null)
        {
            lua_OnReset(lua_panel);
        }
    }

    public virtual void Destroy()
    {
        // Unity's Destroy is deferred to the end of the frame, so the release and child cleanup
        // below still see a live object.
        UnityEngine.Object.Destroy(gameObject);
        Singleton<UIManager>.Instance.ReleasePanel(name);
        DestroyAllSubpanel();
    }


    public override bool visible
    {
        get
        {
            if (lua_panel != null)
            {
                return lua_panel.Get<bool>("visible");
            }

            return base.visible;
        }
        set
        {
            if (lua_panel != null)
            {
                Log.Error("请使用Show/Hide");
                return;
            }

            base.visible = value;
        }
    }


    /// <summary>
    /// 显示子界面
    /// </summary>
    public virtual void ShowSubpanel(string subpanelName, object param = null)
    {
        // A child missing from the hierarchy is loaded asynchronously from the path UIManager
        // gives; the load callback instantiates it and calls ShowSubpanel again, which then finds
        // it here.
        var child = transform.Find(subpanelName);
        if (child == null)
        {
            string path = Singleton<UIManager>.Instance.GetPanelPath(subpanelName);
            SingletonMono<ResourceManager>.Instance.LoadAssetAsync(path, LoadAsyncCompleteAndShowPanel, new object[] { subpanelName, param });
            return;
        }
        else if (!child.gameObject.activeSelf)
        {
            child.gameObject.SetActive(true);
        }

        UIPanel subpanel = null;
        // The scan has no break, so with duplicate names the entry at the lowest index wins.
        for(int i= subpanels.Count-1;i>=0;i--)
        {
            if(subpanels[i].name ==subpanelName)
            {
                subpanel = subpanels[i];
            }
        }
        if(subpanel==null)
        {
            subpanel = child.GetOrAddComponent<UIPanel>();
            subpanels.Add(subpanel);
        }
        // A child whose Lua instance is already bound gets its data now; otherwise the values are
        // stored for its LuaInit to apply.
        if (subpanel.lua_panel != null)
        {
            subpanel.lua_panel.Set<string, LuaTable>("parent", lua_panel);
            // Children draw one step above the parent, e.g. parent order 10 gives child order 11.
            subpanel.sortingOrder = sortingOrder + 1;
            subpanel.SetData(param);
            subpanel.Show();
        }
        else {
            subpanel.lua_subpanelParent = lua_panel;
            subpanel.lua_subpanelParentParam = param;
            subpanel.lua_subpanelParentSortingOrder = sortingOrder;
        }
        subpanel.isSubpanel = true;
    }

    public virtual void UpdateSubpanel(string subpanelName, object param = null)
    {
        UIPanel subpanel = null;
        for (int i = subpanels.Count - 1; i >= 0; i--)
        {
            if (subpanels[i].name == subpanelName)
            {
                subpanel = subpanels[i];
            }
        }
        // Unity's bool conversion is false for destroyed objects; an unknown, destroyed or unbound
        // child is ignored.
        if (subpanel && subpanel.lua_panel != null)
        {
            subpanel.SetData(param);
        }
    }

    /// <summary>
    /// 加载完毕并显示子界面
    /// </summary>
    private void LoadAsyncCompleteAndShowPanel(object result, object customParam = null)
    {
        // A failed load drops the request without showing anything.
        if (result == null)
        {
            return;
        }
        // customParam is the object[] { name, param } packed by ShowSubpanel.
        var objs = customParam as object[];
        var subpanelName = objs[0] as string;
        var param = objs[1];
        var go = ObjectUtil.CreateGameObject(result as GameObject, transform, subpanelName);
        go.name = subpanelName;
        // Resetting the local transform places the prefab at the parent's origin with unit scale
        // and no rotation.
        go.transform.localScale = Vector3.one;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localPosition = Vector3.zero;
        ObjectUtil.SetParent(go, transform);
        var rect = go.GetComponent<RectTransform>();
        if (rect != null)
        {
            rect.anchoredPosition = Vector2.zero;
        }

        //获取子面板以刷新数据
        ShowSubpanel(subpanelName, param);
    }
    /// <summary>
    /// 隐藏子界面
    /// </summary>
    public virtual void HideSubpanel(string subpanelName)
    {
        // Unlike ShowSubpanel, this stops at the first match from the end, i.e. the entry added
        // last.
        for (int i = subpanels.Count - 1; i >= 0; i--)
        {
            if (subpanels[i].name == subpanelName)
            {
                subpanels[i].Hide();
                break;
            }
        }
    }

    public UIPanel GetSubPanel(string panelName)
    {
        for (int i = subpanels.Count - 1; i >= 0; i--)
        {
            if (subpanels[i].name == panelName)
            {
                return subpanels[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 隐藏所有子界面
    /// </summary>
    public virtual void HideAllSubpanel()
    {
        for (int i = subpanels.Count - 1; i >= 0; i--)
        {
            // Unity's overloaded null comparison also skips children whose objects were destroyed.
            if (null != subpanels[i])
            {
                subpanels[i].Hide();
            }
        }
    }

    public bool IsShow(string subpanelName)
    {
        for (int i = subpanels.Count - 1; i >= 0; i--)
        {
            if (subpanels[i].name == subpanelName)
            {
                return subpanels[i].lua_visible;
            }
        }
        return false;
    }

    public virtual void DestroyAllSubpanel()
    {
        // Removing each module from package.loaded makes the next require run the script again and
        // give a fresh table; the component goes too (its OnDestory reaches the script), so the next
        // ShowSubpanel binds a new one to that fresh table.
        var package = Global.luaEnv.Global.GetInPath<LuaTable>("package.loaded");
        // Iterating backwards keeps RemoveAt from shifting entries not yet visited.
        // DestroyImmediate removes only the UIPanel component, so the child GameObject stays under
        // this transform and a later ShowSubpanel finds it with Find.
        for (int i = subpanels.Count - 1; i >= 0; i--)
        {
            subpanels[i].Hide();
            Singleton<UIManager>.Instance.ReleasePanel(subpanels[i].name);
            package.Set<string, object>(subpanels[i].name, null);
            UnityEngine.Object.DestroyImmediate(subpanels[i]);
            subpanels.RemoveAt(i);
        }
    }

    void Update()
    {
        // Forwards Unity's per-frame delta to the Lua OnUpdate.
        OnUpdate(Time.deltaTime);
    }

    protected virtual void OnUpdate(float deltaTime)
    {
        if (lua_OnUpdate != null)
        {
            lua_OnUpdate(lua_panel, deltaTime);
        }
    }

    protected void OnDestroy()
    {
        // While the application is quitting, no Lua function is called and the references are left
        // as they are.
        if (Global.isApplicationQuit)
        {
            return;
        }

        if (lua_panel != null)
        {
            lua_subpanelParent = null;

            lua_UIPanel = null;
            lua_Show = null;
            lua_Hide = null;
            lua_OnUpdate = null;
            lua_SetData = null;

            // OnDestory runs after the other delegates are dropped but before lua_panel is
            // cleared, so the script still receives its own instance.
            if (lua_OnDestory != null)
            {
                lua_OnDestory(lua_panel);
            }
            lua_OnDestory = null;

            lua_panel = null;
        }
    }
}
