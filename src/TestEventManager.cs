/*
 * Dispatches events through a static map from CustomEventType to a list of callbacks. AddListener
 * creates the list on first use and ignores a callback that is already in it. PostEvent calls the
 * callbacks in the order they were added.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestEventManager : MonoBehaviour
{
    private static TestEventManager _instance;

    public static TestEventManager instance
    {
        get
        {
            if (_instance == null)
            {
                // Creates the instance on first access. The event methods are static and do not
                // use it.
                _instance = new TestEventManager();
            }
            return _instance;
        }
    }

    private static Dictionary<CustomEventType, List<EventCallback>> eventQueue = new Dictionary<CustomEventType, List<EventCallback>>();

    public static void AddListener(CustomEventType type, EventCallback callback)
    {
        if (!eventQueue.ContainsKey(type))
        {
            eventQueue.Add(type, new List<EventCallback>());
        }
        if (!eventQueue[type].Contains(callback))
        {
            eventQueue[type].Add(callback);
        }
    }

    public static void RemoveListener(CustomEventType type, EventCallback callback)
    {
        // Throws KeyNotFoundException for a type that never had a listener added.
        if (eventQueue[type].Contains(callback))
        {
            eventQueue[type].Remove(callback);
        }
    }

    public static void PostEvent(CustomEventType type)
    {
        if (eventQueue != null && eventQueue.ContainsKey(type))
        {
            List<EventCallback> callbackList = eventQueue[type];
            for (int i = 0; i < callbackList.Count; i++)
            {
                EventCallback current = callbackList[i];
                current();
                // If the callback removed itself, i steps back so the same index runs next. With
                // [A,B,C], B removes itself at i=1, the list becomes [A,C], and C still runs.
                if (i >= callbackList.Count || callbackList[i] != current)
                {
                    i--;
                }
            }
        }
    }
}
