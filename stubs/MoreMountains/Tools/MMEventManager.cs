// Replacement for the engine asset's event system, written from its callers in src/: listeners
// register for an event type and TriggerEvent delivers each event to every listener of its type.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MoreMountains.Tools
{
    public interface MMEventListenerBase
    {
    }

    public static class MMEventManager
    {
        static readonly Dictionary<Type, List<MMEventListenerBase>> subscribers = new Dictionary<Type, List<MMEventListenerBase>>();

        public static void AddListener<T>(MMEventListener<T> listener) where T : struct
        {
            if (!subscribers.TryGetValue(typeof(T), out List<MMEventListenerBase> list))
            {
                subscribers[typeof(T)] = list = new List<MMEventListenerBase>();
            }
            if (!list.Contains(listener))
            {
                list.Add(listener);
            }
        }

        public static void RemoveListener<T>(MMEventListener<T> listener) where T : struct
        {
            if (subscribers.TryGetValue(typeof(T), out List<MMEventListenerBase> list))
            {
                list.Remove(listener);
            }
        }

        public static void TriggerEvent<T>(T newEvent) where T : struct
        {
            if (subscribers.TryGetValue(typeof(T), out List<MMEventListenerBase> list))
            {
                foreach (MMEventListener<T> listener in list.ToList())
                {
                    listener.OnMMEvent(newEvent);
                }
            }
        }

        internal static void Clear()
        {
            subscribers.Clear();
        }
    }

    public static class EventRegister
    {
        public static void MMEventStartListening<T>(this MMEventListener<T> caller) where T : struct
        {
            MMEventManager.AddListener(caller);
        }

        public static void MMEventStopListening<T>(this MMEventListener<T> caller) where T : struct
        {
            MMEventManager.RemoveListener(caller);
        }
    }

    /// <summary>
    /// This stub has no static Trigger method, unlike the engine asset's MMGameEvent, so a game
    /// event is raised by passing a new MMGameEvent to MMEventManager.TriggerEvent.
    /// </summary>
    public struct MMGameEvent
    {
        public string EventName;

        public MMGameEvent(string newName)
        {
            EventName = newName;
        }
    }

    public struct MMStateChangeEvent<T> where T : struct
    {
        public T NewState;
        public T PreviousState;
    }
}
