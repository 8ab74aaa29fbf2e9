// Stand-in for Unity's engine (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems): events, UI widgets and pointer handlers.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public partial class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
    }

    public partial class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public partial class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public partial class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public partial class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        /// <summary>
        /// Does nothing in this stub; Unity resizes the RectTransform to the sprite's native pixel
        /// size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public partial class Toggle : MonoBehaviour
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool on;
        public bool isOn
        {
            get => on;
            set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public partial class PointerEventData
    {
        public Vector2 delta { get; set; }
        public Vector2 position { get; set; }
        public bool dragging { get; set; }
    }
}
