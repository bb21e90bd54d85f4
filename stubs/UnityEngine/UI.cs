/*
 * Stand-in for Unity's UI, event system and events (not Unity's code). Geometry stays plain: an
 * object's screen point is its RectTransform's position, and a graphic covers its sizeDelta
 * around it. PointerInput is the input module: the host hands it taps, presses and drags, and
 * it calls the pointer handlers as Unity's event system would, bubbling up to the first object
 * that has one. ScreenText is the renderer: the screen is text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        [NonSerialized] List<UnityAction> m_Listeners;

        List<UnityAction> Listeners { get { return m_Listeners ?? (m_Listeners = new List<UnityAction>()); } }

        public void AddListener(UnityAction call) { Listeners.Add(call); }
        public void Invoke() { foreach (UnityAction call in Listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class UIBehaviour : MonoBehaviour
    {
        protected virtual void Start() { }
        protected virtual void OnRectTransformDimensionsChange() { }
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
    }

    public class BaseEventData
    {
        /// <summary>
        /// The event system argument is dropped in this stub, while Unity's event data keeps it.
        /// </summary>
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public static class PointerInput
    {
        const float DragStep = 20;

        /// <summary>A tap on the object: false when it is not shown or takes no raycast.</summary>
        public static bool Click(GameObject target)
        {
            if (!TakesRaycast(target)) return false;
            Tap(target, target.transform.position);
            return true;
        }

        static bool TakesRaycast(GameObject target)
        {
            if (target == null || !target.activeInHierarchy) return false;
            Graphic g = target.GetComponent<Graphic>();
            return g != null && g.raycastTarget && g.enabled;
        }

        /// <summary>A tap at a screen point: on the topmost graphic there, or on no UI at all.</summary>
        public static GameObject Press(Vector2 point)
        {
            List<Graphic> hits = Graphic.RaycastAll(point, null);
            GameObject target = hits.Count > 0 ? hits[0].gameObject : null;
            Tap(target, point);
            return target;
        }

        static void Tap(GameObject target, Vector2 point)
        {
            var data = new PointerEventData(EventSystem.current) { position = point, pressPosition = point };
            Input.Press(point);
            Execute<IPointerDownHandler>(target, h => h.OnPointerDown(data));
            PlayerLoop.Step();
            Execute<IPointerUpHandler>(target, h => h.OnPointerUp(data));
            Execute<IPointerClickHandler>(target, h => h.OnPointerClick(data));
        }

        /// <summary>A drag from the object's point by (dx, dy), a frame for each step of at most 20 units:
        /// false, as for a tap, when it is not shown or takes no raycast.</summary>
        public static bool Drag(GameObject target, Vector2 move)
        {
            if (!TakesRaycast(target)) return false;
            Vector2 point = target.transform.position;
            var data = new PointerEventData(EventSystem.current) { position = point, pressPosition = point };
            Input.Press(point);
            Execute<IPointerDownHandler>(target, h => h.OnPointerDown(data));
            // Begin-drag fires at once here, where Unity's event system waits until the pointer
            // has moved past its drag threshold.
            Execute<IBeginDragHandler>(target, h => h.OnBeginDrag(data));
            int steps = Math.Max(1, (int)Math.Ceiling(Math.Max(Math.Abs(move.x), Math.Abs(move.y)) / DragStep));
            for (int i = 0; i < steps; i++)
            {
                data.delta = move / steps;
                data.position = point += data.delta;
                Input.mousePosition = point;
                Execute<IDragHandler>(target, h => h.OnDrag(data));
                PlayerLoop.Step();
            }
            Execute<IEndDragHandler>(target, h => h.OnEndDrag(data));
            Execute<IPointerUpHandler>(target, h => h.OnPointerUp(data));
            return true;
        }

        static void Execute<T>(GameObject target, Action<T> call) where T : class, IEventSystemHandler
        {
            for (Transform t = target == null ? null : target.transform; t != null; t = t.parent)
            {
                var handlers = new List<T>();
                foreach (Component c in t.GetComponents<Component>())
                    if (c is T h && (!(c is Behaviour b) || b.isActiveAndEnabled)) handlers.Add(h);
                if (handlers.Count == 0) continue;
                foreach (T h in handlers)
                {
                    try { call(h); }
                    catch (Exception e) { Debug.LogException(e); }
                }
                return;
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] bool m_RaycastTarget = true;
        [NonSerialized] Material m_Material;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
        public Material material { get { return m_Material ?? (m_Material = new Material()); } }
        public virtual void SetNativeSize() { }

        /// <summary>What the renderer prints for this graphic, or null when it shows nothing.</summary>
        internal virtual string Shown { get { return string.Empty; } }

        /// <summary>The raycast targets shown at a screen point, topmost first, below root or anywhere.</summary>
        internal static List<Graphic> RaycastAll(Vector2 point, Transform root)
        {
            var hits = new List<Graphic>();
            foreach (Transform r in root == null ? PlayerLoop.Roots : new[] { root })
                r.Walk(t => t.gameObject.activeInHierarchy, t =>
                {
                    Graphic g = t.GetComponent<Graphic>();
                    if (g != null && g.enabled && g.raycastTarget && ((RectTransform)t).Contains(point)) hits.Insert(0, g);
                });
            return hits;
        }
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        [SerializeField] Sprite m_Sprite;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public override void SetNativeSize() { if (m_Sprite != null) rectTransform.sizeDelta = new Vector2(m_Sprite.rect.width, m_Sprite.rect.height); }
        internal override string Shown { get { return m_Sprite == null ? string.Empty : " [" + m_Sprite.name + "]"; } }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] Texture m_Texture;

        public Texture texture { get { return m_Texture; } set { m_Texture = value; } }
        internal override string Shown { get { return m_Texture == null ? string.Empty : " [" + m_Texture.name + "]"; } }
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = string.Empty;

        public virtual string text { get { return m_Text; } set { m_Text = value ?? string.Empty; } }
        /// <summary>
        /// Width is ten units per character of the longest line and height twenty per line in this
        /// stub, unlike Unity, which measures the text with its font.
        /// </summary>
        public float preferredWidth { get { int w = 0; foreach (string line in m_Text.Split('\n')) w = Math.Max(w, line.Length); return w * 10; } }
        public float preferredHeight { get { return m_Text.Split('\n').Length * 20; } }
        internal override string Shown { get { return m_Text.Length == 0 ? null : " \"" + m_Text.Replace("\n", "\\n") + "\""; } }
    }

    public class Selectable : UIBehaviour
    {
        [SerializeField] bool m_Interactable = true;
        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : Events.UnityEvent { }

        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (interactable && isActiveAndEnabled) m_OnClick.Invoke();
        }
    }

    /// <summary>
    /// This stub's Mask clips nothing, so children outside it still render and take raycasts,
    /// unlike Unity's mask.
    /// </summary>
    public class Mask : UIBehaviour
    {
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    /// <summary>
    /// ScrollRect here handles no drags and scrolls nothing, unlike Unity's, which moves its
    /// content.
    /// </summary>
    public class ScrollRect : UIBehaviour { }

    /// <summary>
    /// Spacing is only stored, and this stub arranges no children, where Unity's group lays them
    /// out in a column.
    /// </summary>
    public class VerticalLayoutGroup : UIBehaviour
    {
        [SerializeField] float m_Spacing;
        public float spacing { get { return m_Spacing; } set { m_Spacing = value; } }
    }

    /// <summary>
    /// The ratio is only stored, and this stub resizes nothing, unlike Unity's fitter.
    /// </summary>
    public class AspectRatioFitter : UIBehaviour
    {
        [SerializeField] float m_AspectRatio = 1;
        public float aspectRatio { get { return m_AspectRatio; } set { m_AspectRatio = value; } }
    }

    public class GraphicRaycaster : UIBehaviour
    {
        /// <summary>
        /// Hits come from every enabled raycast target below this object whose rectangle holds the
        /// point, with no camera, canvas or sort order, unlike Unity's raycaster.
        /// </summary>
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            foreach (Graphic g in Graphic.RaycastAll(eventData.position, transform))
                resultAppendList.Add(new RaycastResult { gameObject = g.gameObject });
        }
    }

    /// <summary>The renderer: each active object that shows something, indented by depth, with its tint where it is not white.</summary>
    public static class ScreenText
    {
        public static string Render()
        {
            var sb = new StringBuilder();
            foreach (Transform root in PlayerLoop.Roots)
                Render(root, 0, sb);
            return sb.ToString();
        }

        static void Render(Transform t, int depth, StringBuilder sb)
        {
            if (!t.gameObject.activeInHierarchy) return;
            Graphic g = t.GetComponent<Graphic>();
            string shown = g != null && g.enabled && g.color.a > 0.01f ? g.Shown : null;
            if (shown != null)
            {
                Color c = g.color;
                if (c.r + c.g + c.b < 2.99f)
                    shown += string.Format(System.Globalization.CultureInfo.InvariantCulture, " tint({0:0.##},{1:0.##},{2:0.##})", c.r, c.g, c.b);
                sb.Append(' ', depth * 2).Append(t.name).Append(shown).Append('\n');
            }
            foreach (Transform child in t.m_Children) Render(child, depth + 1, sb);
        }
    }
}

namespace UnityEngine
{
    public static class RectTransformUtility
    {
        /// <summary>
        /// The camera, pivot, rotation and scale are ignored and the answer is always true in this
        /// stub, where Unity returns false when the screen ray misses the rectangle's plane.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
    }
}

namespace TMPro
{
    /// <summary>TextMesh Pro's namespace; the game names it but uses none of its classes.</summary>
    public class TextMeshProUGUI : UnityEngine.UI.Text { }
}
