// Stand-in for Unity's UnityEngine.EventSystems.ExecuteEvents (engine not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    // Sends an event to the handler components of a GameObject, as Unity's event system does.
    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static EventFunction<IPointerDownHandler> pointerDownHandler { get; } =
            (handler, eventData) => handler.OnPointerDown(ValidateEventData<PointerEventData>(eventData));

        public static EventFunction<IPointerUpHandler> pointerUpHandler { get; } =
            (handler, eventData) => handler.OnPointerUp(ValidateEventData<PointerEventData>(eventData));

        public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } =
            (handler, eventData) => handler.OnPointerClick(ValidateEventData<PointerEventData>(eventData));

        public static EventFunction<IBeginDragHandler> beginDragHandler { get; } =
            (handler, eventData) => handler.OnBeginDrag(ValidateEventData<PointerEventData>(eventData));

        public static EventFunction<IDragHandler> dragHandler { get; } =
            (handler, eventData) => handler.OnDrag(ValidateEventData<PointerEventData>(eventData));

        public static EventFunction<IEndDragHandler> endDragHandler { get; } =
            (handler, eventData) => handler.OnEndDrag(ValidateEventData<PointerEventData>(eventData));

        public static T ValidateEventData<T>(BaseEventData data) where T : class
        {
            T result = data as T;
            if (result == null)
                throw new ArgumentException(string.Format("Invalid type: {0} passed to event expecting {1}", data == null ? "null" : data.GetType().Name, typeof(T).Name));
            return result;
        }

        // Calls functor on every component of target that implements T; disabled behaviours and
        // inactive objects get nothing. True when at least one handler was called.
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            if (target == null || !target.activeInHierarchy)
                return false;

            List<T> handlers = new List<T>();
            foreach (Component component in target.GetComponents<Component>())
            {
                if (!(component is T))
                    continue;
                Behaviour behaviour = component as Behaviour;
                if (behaviour != null && !behaviour.enabled)
                    continue;
                handlers.Add((T)(object)component);
            }

            foreach (T handler in handlers)
                functor(handler, eventData);
            return handlers.Count > 0;
        }

        // Walks up from root to the first object that handles the event; returns it, or null.
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            Transform t = root == null ? null : root.transform;
            while (t != null)
            {
                if (Execute(t.gameObject, eventData, callbackFunction))
                    return t.gameObject;
                t = t.parent;
            }
            return null;
        }
    }
}
