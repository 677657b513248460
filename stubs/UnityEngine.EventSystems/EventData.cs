// Stand-in for Unity's UnityEngine.EventSystems.BaseEventData and PointerEventData (engine not available here).
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        protected readonly EventSystem m_EventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            m_EventSystem = eventSystem;
        }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1,
            Middle = 2
        }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
            pointerId = -1;
            button = InputButton.Left;
        }

        public InputButton button { get; set; }
        public int pointerId { get; set; }
        // Screen positions, in pixels.
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        // Pointer movement since the last event.
        public Vector2 delta { get; set; }
    }
}
