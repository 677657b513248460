// Stand-in for Unity's UnityEngine.EventSystems.PointerEventData (engine not available here).
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public enum InputButton { Left, Right }

        public PointerEventData(EventSystem eventSystem)
        {
        }

        public InputButton button { get; set; }
        // Screen positions, in pixels.
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        // Pointer movement since the last event.
        public Vector2 delta { get; set; }
    }
}
