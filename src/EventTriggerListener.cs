using UnityEngine;
using UnityEngine.EventSystems;

namespace IL.Tool
{
    /// <summary>
    /// Lets code take the clicks on any object: Get adds the listener where it is missing.
    /// </summary>
    public class EventTriggerListener : EventTrigger
    {
        public delegate void VoidDelegate(GameObject go);
        public VoidDelegate onClick;

        public static EventTriggerListener Get(GameObject go)
        {
            EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
            if (listener == null)
                listener = go.AddComponent<EventTriggerListener>();
            return listener;
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            onClick(gameObject);
        }
    }
}
