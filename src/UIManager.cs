/*
 * Builds and holds the UI camera hierarchy and the list of attached panels. Init must run once
 * before anything else: it finds or instantiates the UICamera prefab, looks up the root canvas and
 * the block and black overlays, and creates pools for the overlays. ShowPanel first asks
 * PanelRules whether the panel may open. It then reuses a panel from _allpanels, attaches an
 * object found under the root, or loads the prefab asynchronously. Every path ends in the private
 * ShowPanel, which applies mutex rules, sorting order and data. Dispose hides all panels and
 * resets state so Init can run again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.EventSystems;  //控制交互的类
using UnityEngine.UI;   //使用Image脚本
using Debug = UnityEngine.Debug;
using XLua;

[Hotfix]
[LuaCallCSharp]
public class UIManager : Singleton<UIManager>
{
    #region 字段
    public enum MutexType { Close = 2 }//关闭时逆向触发互斥 (PanelRules.MutexPanel type 2)
    private const string ROOT_PREFAB = "Cameras/UICamera.prefab";
    private const string ROOT_CANVAS = "Canvas/RootSafeArea";//主画布
    private const string ROOT_FRINGE = "Canvas/Fringe";
    public const string PANEL_FORMAT = "UI/{0}/{1}.prefab";
    #endregion

    #region 属性
    /// <summary>
    /// Static, so a repeated Init call returns at once; Dispose clears it.
    /// </summary>
    private static bool isInit = false;

    public GameObject cameraObject;
    public Camera camera;//2d相机
    public Transform root;//主画布 
    public Transform fringeTrans;//刘海塑形
    private Transform blockTrans;//阻挡点击
    public Transform blackTransparentTrans;//归属嘞个管理器
    public Transform blackTrans;//归黑块
    public EventSystem eventSystem;//交互控件
    public GraphicRaycaster graphicRaycaster;
    /// <summary>
    /// Running order given to panels that have no fixed order in PanelRules. It grows by 5 for each
    /// such show, and Dispose resets it to 100.
    /// </summary>
    public int sortingOrder = 100;
    /// <summary>
    /// Every attached panel, looked up by GameObject name. Entries may be destroyed objects, so
    /// readers check them before use.
    /// </summary>
    public List<UIPanel> _allpanels;
    /// <summary>
    /// Toggles the Block object under the root canvas. blockTrans is set only by Init, so this
    /// property needs Init first.
    /// </summary>
    public bool block
    {
        get
        {
            return blockTrans.gameObject.activeSelf;
        }
        set
        {
            blockTrans.gameObject.SetActive(value);
        }
    }
    #endregion

    #region main

    public void Init()
    {
        if (isInit)
            return;
        isInit = true;
        _allpanels = new List<UIPanel>();
        //加载预设
        cameraObject = GameObject.Find("UICamera");
        // An existing UICamera in the scene is reused; otherwise the prefab is loaded
        // synchronously and cloned at the origin.
        if (cameraObject == null)
        {
            cameraObject = SingletonMono<ResourceManager>.Instance.LoadAssetSync(ROOT_PREFAB, ResourceLocation.Auto) as GameObject;
            cameraObject = Object.Instantiate(cameraObject, Vector3.zero, Quaternion.identity);
            cameraObject.name = "UICamera";
        }
        if (cameraObject == null)
            throw new Exception("can't find the UIRoot prefab!");
        camera = cameraObject.GetComponent<Camera>();
        if (camera == null)
            throw new Exception("can't find the UICamera!");
        root = this.cameraObject.transform.Find(ROOT_CANVAS);
        fringeTrans = this.cameraObject.transform.Find(ROOT_FRINGE);
        blockTrans = root.Find("Block");
        blackTrans = root.Find("Black");
        // The Black and BlackTransparent objects found under the root serve as the pool templates.
        SingletonMono<ObjectPoolManager>.Instance.CreatePool("BlackPool", blackTrans.gameObject);
        blackTransparentTrans = root.Find("BlackTransparent");
        SingletonMono<ObjectPoolManager>.Instance.CreatePool("BlackTransparentPool", blackTransparentTrans.gameObject);
        // Makes the EventSystem inside the camera hierarchy the active one.
        EventSystem.current = cameraObject.GetComponentInChildren<EventSystem>();
        if (EventSystem.current == null)
            throw new Exception("can't find the EventSystem!");
        graphicRaycaster = cameraObject.GetComponentInChildren<GraphicRaycaster>();
        if (graphicRaycaster == null)
            throw new Exception("can't find the GraphicRaycaster!");
        // Keeps the whole UI hierarchy across scene loads; only Dispose destroys it.
        Object.DontDestroyOnLoad(cameraObject);
    }
    #endregion

    #region method

    /// <summary>打开面板 </summary>
    /// <param name="panelName"></param>
    /// <param name="param"></param>
    /// <returns></returns>
    public UIPanel ShowPanel(string panelName, object param = null)
    {
        // Panels that PanelRules does not allow are ignored, and null is returned.
        if (!PanelRules.IsOpen(panelName))
        {
            return null;
        }
        UIPanel panel = GetPanel(panelName);
        if (panel != null) //已加载
            this.ShowPanel(panel, panelName, param);
        else
        {
            Transform trans = this.root.Find(panelName);
            if (trans != null)
                this.AttachPanel(trans.gameObject, panelName, param);
            else //未加载过则加载预设
            {
                string path = this.GetPanelPath(panelName);
                // The name and data reach OnLoaded in an object array, and OnLoaded reads them by
                // slot position.
                SingletonMono<ResourceManager>.Instance.LoadAssetAsync(path, this.OnLoaded, new object[] { panelName, param });
            }
        }
        // This is only the panel found in _allpanels before the call. When the panel is attached
        // from the scene or is still loading, null is returned even though it will be shown.
        return panel;
    }

    /// <summary>加载UI资源完成 </summary>
    /// <param name="customParam"></param>
    private void OnLoaded(object skin, object customParam = null)
    {

        object[] paramsArray = customParam as object[];
        string panelName = paramsArray[0] as string;
        object param = paramsArray[1];

        if (skin == null)
        {
            Log.Error("皮肤加载异常：" + panelName);
            return;
        }
        // A second ShowPanel made while this panel was loading started a second load; the panel
        // the first load attached is shown again instead of a copy.
        UIPanel loadedPanel = GetPanel(panelName);
        if (loadedPanel != null)
        {
            this.ShowPanel(loadedPanel, panelName, param);
            return;
        }
        Transform parentTrans = root;
        // A name with an underscore is a child panel. For "Bag_Item", the panel "Bag" must already
        // be in _allpanels, and the new object is parented under it instead of under the root.
        int index = panelName.IndexOf("_");
        if (index != -1)//子面板
        {
            string parentName = panelName.Substring(0, index);

            UIPanel parentPanel = GetPanel(parentName);
            if (parentPanel == null)
            {
                Log.Error("打开{0}之前, 需先打开父面板{1}", panelName, parentName);
                return;
            }
            parentTrans = parentPanel.transform;
        }

        GameObject panelObj = ObjectUtil.CreateGameObject(skin as GameObject, parentTrans, panelName);
        this.AttachPanel(panelObj, panelName, param);
    }

    /// <summary>关联脚本 </summary>
    /// <param name="skin"></param>
    /// <param name="panelName"></param>
    /// <param name="param"></param>
    private void AttachPanel(GameObject skin, string panelName, object param = null)
    {
        if (!skin.activeSelf)
            skin.SetActive(true);
        // A class whose name matches panelName is used as the panel script; when none is found, a
        // plain UIPanel is added.
        Type type = Type.GetType(panelName);
        type = type != null ? type : typeof(UIPanel);
        UIPanel panelScript = skin.GetOrAddComponent(type) as UIPanel;
        // Added before showing, so GetPanel finds it by name from now on.
        _allpanels.Add(panelScript);
        this.ShowPanel(panelScript, panelName, param);
    }

    private void ShowPanel(UIPanel panel, string panelName, object param)
    {
        MutexPanel(panelName);
        int order = PanelRules.GetOrder(panelName);
        // -1 from PanelRules.GetOrder means no fixed order, so the panel takes the next running
        // order. After Init, the first such panel gets 105 and the next gets 110.
        if (order == -1)
        {
            sortingOrder += 5;
            panel.sortingOrder = sortingOrder;
            panel.transform.SetSiblingIndex(sortingOrder);
        }
        else
        {
            panel.sortingOrder = order;
            panel.transform.SetSiblingIndex(sortingOrder);
        }


        // Data is set before Show, so the panel already has the new param when it shows.
        panel.SetData(param);
        panel.Show();
    }

        /// <summary>关闭面板 </summary>
        /// <param name="panelName"></param>
        /// <returns></returns>
    public UIPanel HidePanel(string panelName)
    {
        UIPanel panel = GetPanel(panelName);
        if (panel != null)//存在则隐藏
            panel.Hide();
        return panel;
    }

    /// <summary>关闭所有面板 </summary>
    public void HideAllPanel()
    {
        // Panels are only hidden, not removed; they stay in _allpanels and ShowPanel can show them
        // again.
        for (int i = _allpanels.Count - 1; i >= 0; i--)
        {
            if (_allpanels[i])
                _allpanels[i].Hide();
        }
    }

    /// <summary>互斥类面板 </summary>
    /// <param name="panelName"></param>
    public void MutexPanel(string panelName, int type = 1)
    {
        PanelRules.MutexPanel(panelName, type);
    }

    /// <summary>获取面板 </summary>
    /// <param name="panelName"></param>
    /// <returns></returns>
    public UIPanel GetPanel(string panelName)
    {
        if (_allpanels == null)
            return null;
        for (int i = 0; i < _allpanels.Count; i++)
        {
            // Matches on the GameObject name, which OnLoaded sets to panelName; the first match
            // wins.
            if (_allpanels[i] != null && _allpanels[i].name.Equals(panelName))
                return _allpanels[i];
        }
        return null;
    }

    /// <summary>当前面板是否显示 </summary>
    /// <param name="panelName"></param>
    /// <returns></returns>
    public bool IsShow(string panelName)
    {
        UIPanel panel = GetPanel(panelName);
        return panel != null && panel.visible;
    }

    /// <summary>重置 </summary>
    public void ResetAllPanel()
    {
        for (int i = 0; i < _allpanels.Count; i++)
        {
            if (_allpanels[i] != null)
            {
                _allpanels[i].OnReset();
            }
        }
    }

    public bool DestroyPanel(string panelName, bool forceDestroy = false)
    {
        UIPanel aimPanel = GetPanel(panelName);
        if (aimPanel == null)
            return false;
        // forceDestroy skips the PanelRules check; otherwise a panel that PanelRules keeps is left
        // alone and false is returned.
        if (forceDestroy || PanelRules.CanDestroy(aimPanel.name))
        {
            for (int i = _allpanels.Count - 1; i >= 0; i--)
            {
                // Only the last entry with that name is destroyed and removed.
                if (_allpanels[i] != null && _allpanels[i].name == aimPanel.name)
                {
                    _allpanels[i].Destroy();
                    _allpanels[i] = null;
                    _allpanels.RemoveAt(i);
                    return true;
                }
            }
        }
        return false;
    }

    public void ReleasePanel(string panelName)
    {

    }

    //通过panelName获取面板路径
    public string GetPanelPath(string panelName)
    {
        // The folder is the part before the first '-', or else before the first '_', with '-'
        // checked first. "Shop-Buy" maps to UI/Shop/Shop-Buy.prefab, "Bag_Item" to
        // UI/Bag/Bag_Item.prefab, and "Bag" to UI/Bag/Bag.prefab.
        if (panelName.IndexOf("-") != -1)//action类
        {
            return string.Format(PANEL_FORMAT, panelName.Substring(0, panelName.IndexOf("-")), panelName);
        }
        if (panelName.IndexOf("_") != -1)//子面板
        {
            return string.Format(PANEL_FORMAT, panelName.Substring(0, panelName.IndexOf("_")), panelName);
        }
        return string.Format(PANEL_FORMAT, panelName, panelName);
    }

    /// <summary>获取栈顶面板 </summary>
    /// <returns></returns>
    public string GetLastPanelName(string panelName)
    {
        int index = -1;
        int showOrder = 0;
        // Null when no panel is visible. Entries are dereferenced without a null check.
        for (int i = 0; i < _allpanels.Count; i++)
        {
            // DebugPanel is skipped, so it is never reported as the top panel.
            if (_allpanels[i].name == "DebugPanel")
                continue;
            // The comparison is strictly greater, so among equal orders the earliest entry wins,
            // and a panel with order 0 or below is never chosen.
            if (_allpanels[i].visible &&
                _allpanels[i].sortingOrder > showOrder)
            {
                showOrder = _allpanels[i].sortingOrder;
                index = i;
            }
        }
        return index == -1 ? null : _allpanels[index].name;
    }

    public void Dispose()
    {
        //先停止所有Panel
        for (int i = _allpanels.Count - 1; i >= 0; i--)
        {
            if (_allpanels[i] != null)
            {
                _allpanels[i].Hide();
            }
        }

        isInit = false;
        GameObject.Destroy(cameraObject);
        cameraObject = null;
        camera = null;
        root = null;
        eventSystem = null;
        graphicRaycaster = null;
        sortingOrder = 100;
        _allpanels.Clear();
        // With the list null, GetPanel returns null until Init runs again, while the methods that
        // loop over the list need Init first.
        _allpanels = null;
        PanelRules.Dispose();
    }
    #endregion
}
