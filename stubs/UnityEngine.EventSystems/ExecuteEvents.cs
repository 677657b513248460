// Stand-in for Unity's UnityEngine.EventSystems.ExecuteEvents (engine not available here).
namespace UnityEngine.EventSystems
{
    // Sends an event to the handler components of a GameObject, as Unity's event system does.
    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, PointerEventData eventData);

        public static EventFunction<IPointerDownHandler> pointerDownHandler { get; } = (handler, eventData) => handler.OnPointerDown(eventData);
        public static EventFunction<IPointerUpHandler> pointerUpHandler { get; } = (handler, eventData) => handler.OnPointerUp(eventData);
        public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } = (handler, eventData) => handler.OnPointerClick(eventData);
        public static EventFunction<IBeginDragHandler> beginDragHandler { get; } = (handler, eventData) => handler.OnBeginDrag(eventData);
        public static EventFunction<IDragHandler> dragHandler { get; } = (handler, eventData) => handler.OnDrag(eventData);
        public static EventFunction<IEndDragHandler> endDragHandler { get; } = (handler, eventData) => handler.OnEndDrag(eventData);

        // Calls functor on every component of target that implements T; disabled behaviours and
        // inactive objects get nothing.
        public static void Execute<T>(GameObject target, PointerEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            if (!target.activeInHierarchy)
                return;
            foreach (T handler in target.GetComponents<T>())
                if (!(handler is Behaviour behaviour) || behaviour.enabled)
                    functor(handler, eventData);
        }
    }
}
