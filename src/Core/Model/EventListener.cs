/*
 * A static helper that subscribes an action to a UnityEvent.
 */
using UnityEngine.Events;

namespace Core.Model
{
    public static class EventListener
    {
        public static void AddEvent(UnityEvent unityEvent, UnityAction action)
        {
            unityEvent.AddListener(action);
        }
    }
}
