// Stand-in for Unity UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems): plain state,
// no drawing; a button's onClick is a list of listeners that Invoke calls.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        public void Invoke(T0 arg) { foreach (var l in listeners.ToArray()) l(arg); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public Material material;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
        public Font font;
    }

    public class Image : Graphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        public Sprite overrideSprite;
        public float fillAmount = 1f;
        public Type type;
        public bool preserveAspect;
        /// <summary>
        /// Does nothing here; Unity resizes the RectTransform to the sprite's native size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;
    }

    [RequireComponent(typeof(Image))]
    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class ScrollRect : Behaviour
    {
        public RectTransform content;
        public bool horizontal = true, vertical = true;
        public float horizontalNormalizedPosition, verticalNormalizedPosition;
        /// <summary>
        /// A plain field here, unlinked to the two above and moving no content; in Unity it is a
        /// property over both positions.
        /// </summary>
        public Vector2 normalizedPosition;
    }
}

namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class Canvas : Behaviour { public int sortingOrder; }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        static EventSystem shared;
        public static EventSystem current
        {
            // Makes an event system on first read if none was set; Unity returns null when none is
            // active.
            get { return shared ?? (shared = new EventSystem()); }
            set { shared = value; }
        }
        /// <summary>Nothing is drawn, so a point on the screen is over no UI object.</summary>
        public void RaycastAll(PointerEventData data, List<RaycastResult> results) { }
    }

    public class BaseEventData { public BaseEventData(EventSystem es) { } }
    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public PointerEventData(EventSystem es) : base(es) { }
    }
    public struct RaycastResult { public GameObject gameObject; }
}
