/*
 * Shows short text toasts stacked under the UI root's ToastParent object. The Init coroutine loads
 * the toast prefab from an asset bundle and registers a pool for it. Init must finish before Show,
 * which otherwise logs an error and returns. Show takes a toast from the pool, puts it at the
 * front of the shared list and moves every listed toast to its new slot. ClearItem drops one toast
 * from that list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XLua;

/// <summary>
/// 气泡管理器
/// 用于展示类似文本气泡
/// </summary>
[Hotfix]
[LuaCallCSharp]
public class ToastManager : Singleton<ToastManager>
{
    public const string TOAST_POOL = "ToastTransparentPool";
    public static List<ToastItem> toastList = new List<ToastItem>();//toast数量
    public static float MOVE_SPEED = 0.2f;//toast移动速度

    private static GameObject TOAST_SKIN;
    private static string TOAST_ITEM_PATH = "Cameras/ToastItem.prefab";
    private static Transform parent;
    private static GameObject toastTransparent;

    public IEnumerator Init()
    {
        // UIManager.Init must have run first, since this reads its root canvas.
        parent = UIManager.Instance.root.Find("ToastParent");

        //加载预设
        string path = ResourceUtil.PackagePathToAssetsPath(TOAST_ITEM_PATH);
        ResourceWebRequester request = ResourceManager.Instance.LoadFileAsync(TOAST_ITEM_PATH, null, null, true);
        // Polled once per frame until the bundle request completes.
        while (!request.isDone)
        {
            yield return null;
        }

        AssetBundle package = request.assetbundle;
        TOAST_SKIN = package.LoadAsset(path) as GameObject;
        toastTransparent = Object.Instantiate(TOAST_SKIN);
        toastTransparent.name = "ToastTransparent";
        ObjectPoolManager.Instance.CreatePool(TOAST_POOL, toastTransparent);
        package.Unload(false);
        request.Dispose();
    }

    /// <summary>展示气泡 </summary>
    /// <param name="content"></param>
    /// <param name="style"></param>
    public void Show(string content, int style = 1, float stayTime = 2f)
    {
        if (TOAST_SKIN == null)
        {
            Log.Error("toast未初始化");
            return;
        }
        GameObject toastItem = ObjectPoolManager.Instance.Pop(TOAST_POOL);
        ObjectUtil.SetParent(toastItem, parent, false);
        ToastItem script = toastItem.GetComponent<ToastItem>();
        // The newest toast goes to index 0, so the loop below passes slot i + 1. With two toasts
        // already shown, the new one gets slot 1 and the older ones move to slots 2 and 3.
        toastList.Insert(0, script);
        script.InitToast(content, style, stayTime);
        for (int i = 0; i < toastList.Count; i++)
        {
            toastList[i].Move(MOVE_SPEED, i + 1);
        }

    }

    public void ClearItem(ToastItem item)
    {
        toastList.Remove(item);
    }
}
