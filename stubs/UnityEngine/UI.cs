// Stand-in for Unity UI (RectTransform, RectTransformUtility, UnityEngine.UI, UnityEngine.Events) under the camera model: one world unit is one screen pixel.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);

        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        /// <summary>Bottom-left, top-left, top-right, bottom-right, in world space.</summary>
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            // The box is centred on the position, is not rotated, and takes sizeDelta as its full
            // size. Unity places it by the pivot, turns it with the rotation and adds the anchors'
            // span of the parent to sizeDelta.
            Vector3 c = position, s = lossyScale;
            float hw = sizeDelta.x * s.x / 2, hh = sizeDelta.y * s.y / 2;
            fourCornersArray[0] = new Vector3(c.x - hw, c.y - hh, c.z);
            fourCornersArray[1] = new Vector3(c.x - hw, c.y + hh, c.z);
            fourCornersArray[2] = new Vector3(c.x + hw, c.y + hh, c.z);
            fourCornersArray[3] = new Vector3(c.x + hw, c.y - hh, c.z);
        }

        internal Rect worldRect
        {
            get
            {
                var corners = new Vector3[4];
                GetWorldCorners(corners);
                return new Rect(corners[0].x, corners[0].y, corners[2].x - corners[0].x, corners[2].y - corners[0].y);
            }
        }

        internal override void CopyFrom(Transform other)
        {
            base.CopyFrom(other);
            if (other is RectTransform rt) { sizeDelta = rt.sizeDelta; anchorMin = rt.anchorMin; anchorMax = rt.anchorMax; }
        }
    }

    public static class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 world = cam == null ? screenPoint : (Vector2)cam.ScreenToWorldPoint(screenPoint);
            return rect.worldRect.Contains(world);
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world = cam == null ? (Vector3)screenPoint : cam.ScreenToWorldPoint(screenPoint);
            world.z = rect.position.z;
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg0) { foreach (var l in listeners.ToArray()) l(arg0); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        static Material defaultMaterial;
        public Color color = Color.white;
        public bool raycastTarget = true;
        [SerializeField] protected Material m_Material;
        internal int materialDirtyCount;

        public RectTransform rectTransform { get { return transform as RectTransform ?? gameObject.AddComponent<RectTransform>(); } }
        public virtual Material material
        {
            get { return m_Material != null ? m_Material : defaultMaterial ?? (defaultMaterial = new Material { name = "Default UI Material" }); }
            set { m_Material = value; SetMaterialDirty(); }
        }
        public virtual void SetMaterialDirty() { materialDirtyCount++; }
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture;
    }

    public class Text : MaskableGraphic
    {
        public string text = string.Empty;
        public int fontSize = 14;

        /// <summary>Half a font size per character on the longest line.</summary>
        public float preferredWidth
        {
            get
            {
                int longest = 0;
                foreach (var line in (text ?? string.Empty).Split('\n')) longest = Math.Max(longest, line.Length);
                return longest * fontSize * 0.5f;
            }
        }
        public float preferredHeight { get { return (text ?? string.Empty).Split('\n').Length * fontSize; } }
    }

    public class Dropdown : Behaviour
    {
        public List<string> options = new List<string>();
        public void AddOptions(List<string> newOptions) { options.AddRange(newOptions); }
    }

    public class InputField : Behaviour
    {
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);
    }

    public class RectMask2D : Behaviour { }

    public class GraphicRaycaster : Behaviour { }

    public class ScrollRect : Behaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public class ScrollRectEvent : Events.UnityEvent<Vector2> { }
        public RectTransform content;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();
        internal bool dragging;

        public void OnBeginDrag(PointerEventData eventData) { dragging = true; }

        /// <summary>Moves the content with the pointer and reports the new position.</summary>
        public void OnDrag(PointerEventData eventData)
        {
            // The content moves by the raw pointer delta with no clamping, elasticity, inertia or
            // axis locking. Unity's ScrollRect limits the move by its movement type and enabled
            // axes.
            if (content != null) content.anchoredPosition = content.anchoredPosition + eventData.delta;
            // Listeners get the anchored position, where Unity passes the normalized scroll
            // position.
            onValueChanged.Invoke(content != null ? content.anchoredPosition : Vector2.zero);
        }

        public void OnEndDrag(PointerEventData eventData) { dragging = false; }
    }
}
