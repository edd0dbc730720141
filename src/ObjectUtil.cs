/*
 * Static helpers for Unity scene objects: cloning prefabs, reparenting, setting layers and sorting
 * orders down a hierarchy, pointer hit tests, hierarchy paths and removing children. Batched
 * creation is the stateful part: CreateItemGroup splits an index range into per-frame batches run
 * by a coroutine on the TimeManager instance. StopItemGroup adds or removes the source transform
 * in controllableGroups, and that mark is checked before each batch starts. SetRendererLayer and
 * SetRendererLayer2 both find the nearest ancestor whose name contains "Panel" and copy its Canvas
 * sorting onto everything below. The second also keeps a per-instance base order in instOrderDict,
 * so repeated calls give the same result. Both dictionaries are static and shared by all callers.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
public class ObjectUtil
{
    /// <summary>
    /// Sources whose batched creation has been stopped; only the presence of a key matters, and the
    /// stored 1 is never read. A key stays until StopItemGroup(source, false) removes it, so a new
    /// CreateItemGroup on a still-marked source creates nothing and never calls its callback.
    /// </summary>
    private static Dictionary<Transform, int> controllableGroups = new Dictionary<Transform, int>();
    /// <summary>
    /// First sortingOrder seen per instance ID (0 for zero or negative), so that repeated
    /// SetRendererLayer2 calls offset from that value rather than stacking offsets.
    /// </summary>
    private static Dictionary<int, int> instOrderDict = new Dictionary<int, int>();
    /// <summary>
    /// Clones at the origin with no rotation; with a parent, these become the clone's local
    /// position and rotation.
    /// </summary>
    public static GameObject CreateGameObject(GameObject gameObject, Transform parent, string name = "")
    {
        return CreateGameObject(gameObject, parent, Vector3.zero, Quaternion.identity, name);
    }

    /// <summary>
    /// Instantiates at pos and rot with no parent, so they are world values. SetParent with
    /// worldPositionStays false then keeps them as local values under parent; for example, pos
    /// (0,1,0) ends one unit above the parent's origin. Returns null for a null prefab.
    /// </summary>
    public static GameObject CreateGameObject(GameObject gameObject, Transform parent, Vector3 pos, Quaternion rot, string name = "")
    {
        if (gameObject == null)
        {
            return null;
        }

        GameObject clone = UnityEngine.Object.Instantiate(gameObject, pos, rot);

        if (!string.IsNullOrEmpty(name))
        {
            clone.name = name;
        }
        else
        {
            // Unity appends "(Clone)" to instantiated names; stripping it keeps the prefab's name,
            // e.g. "Item(Clone)" becomes "Item".
            clone.name = clone.name.Replace("(Clone)", string.Empty);
        }
        if (parent != null)
        {
            clone.transform.SetParent(parent, false);
        }
        return clone;
    }

    /// <summary>
    /// With isStop true, marks source as stopped, so running and future item groups for it end
    /// before their next batch; with false, clears the mark. Clearing an unmarked source does
    /// nothing.
    /// </summary>
    public static void StopItemGroup(Transform source, bool isStop)
    {
        if (isStop)
        {
            controllableGroups[source] = 1;
        }
        else
        {
            if (controllableGroups.ContainsKey(source))
            {
                controllableGroups.Remove(source);
            }
        }
    }

    /// <summary>
    /// Creates clones of source numbered start to end inclusive, spread over frames at
    /// createEveryFrame per frame, then invokes callback; singleCallback receives each item's
    /// number. Returns at once, and the items appear on later frames.
    /// </summary>
    public static void CreateItemGroup(Transform source, Transform parent, bool visibleOnCreate, string nameFormat, int start, int end, int createEveryFrame, Action callback, Action<int> singleCallback)
    {
        if (source == null || parent == null)
        {
            Log.Error("创建格子时出错");
            return;
        }

        // The batch size is capped at the item count. Example: start 0, end 9, createEveryFrame 4
        // gives 10 items, times = 2 full batches and left = 2, so successive frames create 4, 4,
        // then 2.
        createEveryFrame = Mathf.Min((end - start + 1), createEveryFrame);
        int index = start;

        int times = (end - start + 1) / createEveryFrame;
        int left = (end - start + 1) - (times * createEveryFrame);

        SingletonMono<TimeManager>.Instance.StartCoroutine(CreateItemGroup(source, parent, visibleOnCreate, nameFormat, createEveryFrame, times, left, index, callback, singleCallback));
    }

    /// <summary>
    /// Runs the full batches one after another, waiting for each to finish, then runs the remainder
    /// batch. Calls callback unless a stop mark is found before a batch starts; a stop ends the
    /// sequence without callback. The remainder batch runs even when left is 0, which adds one
    /// empty frame before callback.
    /// </summary>
    private static IEnumerator CreateItemGroup(Transform source, Transform parent, bool visibleOnCreate, string nameFormat, int createEveryFrame, int times, int left, int index, Action callback, Action<int> singleCallback)
    {
        for (int i = 0; i < times; i++)
        {
            if (controllableGroups.ContainsKey(source))
            {
                yield break;
            }

            yield return SingletonMono<TimeManager>.Instance.StartCoroutine(CreateItemsOnFrame(source, parent, visibleOnCreate, nameFormat, createEveryFrame, index, singleCallback));
            // Advances index past the batch just created so numbering continues, e.g. 0..3 then
            // 4..7.
            index += createEveryFrame;
        }

        if (controllableGroups.ContainsKey(source))
        {
            yield break;
        }
        yield return SingletonMono<TimeManager>.Instance.StartCoroutine(CreateItemsOnFrame(source, parent, visibleOnCreate, nameFormat, left, index, singleCallback));
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Creates createEveryFrame items numbered from index within one frame, then yields once so the
    /// next batch starts on a later frame.
    /// </summary>
    private static IEnumerator CreateItemsOnFrame(Transform source, Transform parent, bool visibleOnCreate, string nameFormat, int createEveryFrame, int index, Action<int> singleCallback)
    {
        if (controllableGroups.ContainsKey(source))
        {
            yield break;
        }

        GameObject item = null;
        int num = 0;
        for (int i = 0; i < createEveryFrame; i++)
        {
            num = index++;
            item = UnityEngine.Object.Instantiate(source.gameObject);
            item.name = string.Format(nameFormat, num);
            // This SetParent keeps world position, so local position, rotation and scale are reset
            // next to place each clone exactly at the parent's origin.
            item.transform.SetParent(parent);
            item.transform.localPosition = Vector3.zero;
            item.transform.localRotation = Quaternion.identity;
            item.transform.localScale = Vector3.one;
            item.SetActive(visibleOnCreate);

            // singleCallback gets the item number, not the GameObject; the newest clone is the
            // parent's last child at this point.
            if (singleCallback != null)
            {
                singleCallback(num);
            }
        }
        yield return null;
    }

    /// <summary>
    /// Reports whether a Unity object is unusable: reading name on a destroyed object or on a null
    /// reference throws, and the catch turns that into true.
    /// </summary>
    public static bool IsDestroy(UnityEngine.Object target)
    {
        bool result = false;
        try
        {
            result = (target.name == null);
        }
        catch (Exception)
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Reparents inst. With worldPositionStays false, it also zeroes local position and rotation
    /// but leaves scale, so inst sits at the parent's origin. A null parent moves inst to the scene
    /// root.
    /// </summary>
    public static void SetParent(Transform inst, Transform parent, bool worldPositionStays = false)
    {
        if (inst == null)
        {
            return;
        }

        inst.SetParent(parent, worldPositionStays);
        if (!worldPositionStays)
        {
            inst.localPosition = Vector3.zero;
            inst.localRotation = Quaternion.identity;
        }
    }

    /// <summary>
    /// GameObject overload that forwards to the Transform version; a null inst is ignored.
    /// </summary>
    public static void SetParent(GameObject inst, Transform parent, bool worldPositionStays = false)
    {
        if (inst == null)
        {
            return;
        }

        SetParent(inst.transform, parent, worldPositionStays);
    }

    /// <summary>
    /// Sets the layer on go and, recursively, on every descendant, active or not; go must not be
    /// null.
    /// </summary>
    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0, imax = t.childCount; i < imax; i++)
        {
            Transform child = t.GetChild(i);
            SetLayer(child.gameObject, layer);
        }
    }

    /// <summary>
    /// Walks up from parent to the first ancestor whose name contains "Panel", then copies the
    /// Canvas sorting layer and order from that same transform onto every Renderer, Canvas and
    /// SortingGroup below parent, including inactive ones. Nothing changes when no such ancestor
    /// exists or it has no Canvas.
    /// </summary>
    public static void SetRendererLayer(Transform parent, int sortOrderIncrease = 1)
    {
        bool found = false;
        Transform trans = parent;
        Canvas findCanvas = null;

        // findCanvas is fetched again at every step, so after the loop it holds the Canvas on the
        // Panel transform itself, not one from a lower node.
        while (!found && trans != null)
        {
            findCanvas = trans.GetComponent<Canvas>();
            if (trans.name.IndexOf("Panel") != -1)
            {
                found = true;
            }
            else
            {
                trans = trans.parent;
            }
        }
        if (!found || trans == null || findCanvas == null)
            return;

        string sortingLayerName = findCanvas.sortingLayerName;
        int index = findCanvas.sortingOrder;

        // GetComponentsInChildren includes parent itself, so a Renderer or Canvas on parent is
        // overwritten too. Example: a Panel canvas with order 100 and increase 1 sets every found
        // component to order 101.
        Renderer[] renderers = parent.GetComponentsInChildren<Renderer>(true);
        for (int i = renderers.Length - 1; i >= 0; i--)
        {
            renderers[i].sortingLayerName = sortingLayerName;
            renderers[i].sortingOrder = index + sortOrderIncrease;
        }
        Canvas[] canvases = parent.GetComponentsInChildren<Canvas>(true);
        for (int i = canvases.Length - 1; i >= 0; i--)
        {
            canvases[i].sortingLayerName = sortingLayerName;
            canvases[i].sortingOrder = index + sortOrderIncrease;
        }
        UnityEngine.Rendering.SortingGroup[] sortingGroups = parent.GetComponentsInChildren<UnityEngine.Rendering.SortingGroup>(true);
        for (int i = sortingGroups.Length - 1; i >= 0; i--)
        {
            sortingGroups[i].sortingLayerName = sortingLayerName;
            sortingGroups[i].sortingOrder = index + sortOrderIncrease;
        }
    }

    /// <summary>
    /// Does the same Panel lookup and layer copy as SetRendererLayer, but each component keeps its
    /// own first-seen order as an offset. Example: Panel order 100, a renderer at order 5, increase
    /// 1. The first call stores 5 and sets 106; a second call reads the stored 5 again and still
    /// sets 106 instead of 111.
    /// </summary>
    public static void SetRendererLayer2(Transform parent, int sortOrderIncrease = 1)
    {
        bool found = false;
        Transform trans = parent;
        Canvas findCanvas = null;

        while (!found && trans != null)
        {
            findCanvas = trans.GetComponent<Canvas>();
            if (trans.name.IndexOf("Panel") != -1)
            {
                found = true;
            }
            else
            {
                trans = trans.parent;
            }
        }
        if (!found || trans == null || findCanvas == null)
            return;

        string sortingLayerName = findCanvas.sortingLayerName;
        int index = findCanvas.sortingOrder;

        Renderer[] renderers = parent.GetComponentsInChildren<Renderer>(true);
        int instID = 0;
        for (int i = renderers.Length - 1; i >= 0; i--)
        {
            renderers[i].sortingLayerName = sortingLayerName;
            // Zero or negative orders are remembered as no offset, so they too stay at index + increase.
            instID = renderers[i].GetInstanceID();
            // Entries are never removed in this class, so an ID keeps its first base even if other
            // code later changes the component's order.
            if (!instOrderDict.ContainsKey(instID))
            {
                instOrderDict.Add(instID, Math.Max(renderers[i].sortingOrder, 0));
            }
            renderers[i].sortingOrder = index + instOrderDict[instID] + sortOrderIncrease;
        }
        Canvas[] canvases = parent.GetComponentsInChildren<Canvas>(true);
        for (int i = canvases.Length - 1; i >= 0; i--)
        {
            canvases[i].sortingLayerName = sortingLayerName;
            instID = canvases[i].GetInstanceID();
            if (!instOrderDict.ContainsKey(instID))
            {
                instOrderDict.Add(instID, Math.Max(canvases[i].sortingOrder, 0));
            }
            canvases[i].sortingOrder = index + instOrderDict[instID] + sortOrderIncrease;
        }
        UnityEngine.Rendering.SortingGroup[] sortingGroups = parent.GetComponentsInChildren<UnityEngine.Rendering.SortingGroup>(true);
        for (int i = sortingGroups.Length - 1; i >= 0; i--)
        {
            sortingGroups[i].sortingLayerName = sortingLayerName;
            instID = sortingGroups[i].GetInstanceID();
            if (!instOrderDict.ContainsKey(instID))
            {
                instOrderDict.Add(instID, Math.Max(sortingGroups[i].sortingOrder, 0));
            }
            sortingGroups[i].sortingOrder = index + instOrderDict[instID] + sortOrderIncrease;
        }
    }

    /// <summary>
    /// Builds a pointer event at the current mouse position and raycasts through every raycaster
    /// known to EventSystem.current; any hit counts, whatever object it is. EventSystem.current
    /// must exist.
    /// </summary>
    public static bool IsPointerOverGameObject()
    {
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.pressPosition = Input.mousePosition;
        eventData.position = Input.mousePosition;

        List<RaycastResult> list = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventData, list);

        return list.Count > 0;
    }

    /// <summary>
    /// Touch variant that asks the EventSystem whether the pointer with this finger ID is over an
    /// event-system object.
    /// </summary>
    public static bool IsPointerOverGameObject(Touch touch)
    {
        return EventSystem.current.IsPointerOverGameObject(touch.fingerId);
    }

    /// <summary>
    /// Joins names from the root down with "/", e.g. Canvas &gt; Panel &gt; Button gives
    /// "Canvas/Panel/Button"; the scene name is not included.
    /// </summary>
    public static string GetFullPath(Transform transform)
    {
        string path = transform.name;
        while (transform.parent != null)
        {
            transform = transform.parent;
            path = transform.name + "/" + path;
        }
        return path;
    }

    /// <summary>
    /// Destroys every direct child of go, always taking child 0 until none remain.
    /// </summary>
    public static void DestroyGameObjectChildren(GameObject go)
    {
        Transform trans = go.transform;
        while (trans.childCount > 0)
        {
            Transform t = trans.GetChild(0);
            // Destroy only takes effect later in the frame, so in play mode and in builds the
            // child is also detached; without that, childCount never drops and the loop would not
            // end. In the editor outside play mode Destroy is not allowed, so DestroyImmediate is
            // used instead.
            if (Application.isEditor)
            {
                if (!Application.isPlaying)
                {
                    t.parent = null;
                    UnityEngine.Object.DestroyImmediate(t.gameObject);
                }
                else
                {
                    UnityEngine.Object.Destroy(t.gameObject);
                    t.parent = null;
                }
            }
            else
            {
                UnityEngine.Object.Destroy(t.gameObject);
                t.parent = null;
            }
        }
    }
}
