/*
 * Intercepts begin-drag, drag and end-drag events on its object and forwards each one to the
 * ScrollRect given in SetCallback, so scrolling still works. After each forwarded event it runs
 * the matching optional callback.
 */
using XLua;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScrollRectEvent : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    ScrollRect scrollRect;
    System.Action OnBeginCallBack;
    System.Action OnDragCallBack;
    System.Action OnEndCallBack;

    public void SetCallback(ScrollRect target, System.Action beginCallBack = null, System.Action dragCallBack = null, System.Action endDragCallBack = null)
    {
        this.scrollRect = target;
        OnBeginCallBack = beginCallBack;
        OnDragCallBack = dragCallBack;
        OnEndCallBack = endDragCallBack;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // SetCallback must run before the first drag; while scrollRect is still null this
        // forwarding throws and the callback is not reached.
        scrollRect.OnBeginDrag(eventData);
        if (OnBeginCallBack != null)
        {
            OnBeginCallBack();
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        scrollRect.OnDrag(eventData);
        if (OnDragCallBack != null)
        {
            OnDragCallBack();
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        scrollRect.OnEndDrag(eventData);
        if (OnEndCallBack != null)
        {
            OnEndCallBack();
        }
    }
}
