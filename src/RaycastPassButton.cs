/*
 * Passes a click through to whatever UI lies under the pointer. OnPointerClick raycasts all UI at
 * the pointer position and hands the hits, the event data and the click function to the callback
 * set through SetCallback; with no callback set, the click goes nowhere. The callback can then
 * pass chosen hits to EventExecute, which runs the click handler on that object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class RaycastPassButton : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// Marked so that a Lua function can be passed to SetCallback as this delegate.
    /// </summary>
    [XLua.CSharpCallLua]
    public delegate void RaycastCallBack(List<RaycastResult> results, PointerEventData data, ExecuteEvents.EventFunction<IPointerClickHandler> function);
    RaycastCallBack raycastCallback;

    public void OnPointerDown(PointerEventData eventData)
    {

    }

    public void OnPointerUp(PointerEventData eventData)
    {

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        PassEvent(eventData, ExecuteEvents.pointerClickHandler);
    }

    public void PassEvent(PointerEventData data, ExecuteEvents.EventFunction<IPointerClickHandler> function)
    {
        List<RaycastResult> results = new List<RaycastResult>();
        UnityEngine.EventSystems.EventSystem.current.RaycastAll(data, results);
        if(raycastCallback != null)
        {
            raycastCallback(results, data, function);
        }
    }

    public void SetCallback(RaycastCallBack callback)
    {
        raycastCallback = callback;
    }

    public void EventExecute(GameObject result, PointerEventData data, ExecuteEvents.EventFunction<IPointerClickHandler> function)
    {
        ExecuteEvents.Execute(result, data, function);
    }
}
