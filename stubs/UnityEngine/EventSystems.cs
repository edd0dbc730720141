// Stand-in for Unity's EventSystems: raycasts against Graphic rects and handler interfaces called through ExecuteEvents.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Unity's own interface gives IPointerClickHandler the same single method.
    /// </summary>
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector2 delta { get; set; }
        public GameObject pointerEnter { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
        public int sortingOrder;
    }

    public class EventSystem : Behaviour
    {
        public static EventSystem current { get; set; }

        /// <summary>Active raycast-target Graphics whose rect holds the position, topmost first.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            var hits = new List<(Graphic g, int order, int draw)>();
            int draw = 0;
            foreach (var root in EngineLoop.roots.ToArray()) Walk(root, eventData.position, hits, ref draw);
            // Hits here are sorted by the sortingOrder of the enclosing Canvas, then by walk
            // order, so a later sibling or a child comes first. Unity instead gathers hits through
            // each canvas's raycaster and also weighs sorting layer and depth.
            foreach (var h in hits.OrderByDescending(h => h.order).ThenByDescending(h => h.draw))
                raycastResults.Add(new RaycastResult { gameObject = h.g.gameObject, sortingOrder = h.order });
        }

        static void Walk(GameObject go, Vector2 pos, List<(Graphic, int, int)> hits, ref int draw)
        {
            if (!go.activeInHierarchy) return;
            foreach (var g in go.GetComponents<Graphic>())
            {
                draw++;
                if (!g.enabled || !g.raycastTarget || !(go.transform is RectTransform rt) || !rt.worldRect.Contains(pos)) continue;
                var canvas = go.GetComponentInParent<Canvas>();
                hits.Add((g, canvas == null ? 0 : canvas.sortingOrder, draw));
            }
            foreach (var child in go.transform.children.ToArray()) Walk(child.gameObject, pos, hits, ref draw);
        }

        public bool IsPointerOverGameObject() { return IsPointerOverGameObject(-1); }
        /// <summary>
        /// The pointer id is ignored here, and every call runs a new raycast at the mouse position.
        /// Unity asks the input module about the last raycast for that pointer.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId)
        {
            var results = new List<RaycastResult>();
            RaycastAll(new PointerEventData(this) { position = Input.mousePosition }, results);
            return results.Count > 0;
        }
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static EventFunction<IPointerClickHandler> pointerClickHandler = (h, d) => h.OnPointerClick((PointerEventData)d);
        public static EventFunction<IPointerDownHandler> pointerDownHandler = (h, d) => h.OnPointerDown((PointerEventData)d);
        public static EventFunction<IPointerUpHandler> pointerUpHandler = (h, d) => h.OnPointerUp((PointerEventData)d);
        public static EventFunction<IPointerEnterHandler> pointerEnterHandler = (h, d) => h.OnPointerEnter((PointerEventData)d);
        public static EventFunction<IPointerExitHandler> pointerExitHandler = (h, d) => h.OnPointerExit((PointerEventData)d);
        public static EventFunction<IBeginDragHandler> beginDragHandler = (h, d) => h.OnBeginDrag((PointerEventData)d);
        public static EventFunction<IDragHandler> dragHandler = (h, d) => h.OnDrag((PointerEventData)d);
        public static EventFunction<IEndDragHandler> endDragHandler = (h, d) => h.OnEndDrag((PointerEventData)d);

        /// <summary>Calls the handler on each active and enabled component of target that implements T.</summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            if (target == null || !target.activeInHierarchy) return false;
            bool handled = false;
            foreach (var c in target.GetComponents<Component>())
            {
                if (!(c is T handler) || c is Behaviour b && !b.enabled) continue;
                // An exception from a handler escapes Execute here. Unity catches and logs it,
                // then goes on to the next handler.
                functor(handler, eventData);
                handled = true;
            }
            return handled;
        }
    }
}
