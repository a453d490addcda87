/*
 * Routes events by EventID to callbacks. A dictionary maps each ID to one combined Action<object>
 * delegate: RegisterListener adds to it, RemoveListener subtracts from it, and PostEvent invokes
 * every callback with an optional parameter. The static extension class lets any MonoBehaviour
 * reach the singleton through SinglentonMonoBehaviour<EventDispatcher>.instance. When the
 * application quits, all entries are cleared.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
public class EventDispatcher : SinglentonMonoBehaviour<EventDispatcher>
{
    Dictionary<EventID, Action<System.Object>> _listeners = new Dictionary<EventID, Action<System.Object>>();
    static bool applicationIsQuitting = false;

    private void OnApplicationQuit()
    {
        ClearAllListener();
    }

    public void RegisterListener(EventID eventID, Action<System.Object> callback)
    {
        if (_listeners.ContainsKey(eventID))
        {
            _listeners[eventID] += callback;
           
        }
        else
        {
            // Adding null first gives the key a delegate slot, so the += that follows combines
            // onto null and stores just this callback.
            _listeners.Add(eventID, null);
            _listeners[eventID] += callback;
        }
    }

    public void PostEvent(EventID eventID, System.Object param = null)
    {
        if (!_listeners.ContainsKey(eventID))
        {
            return;
        }
        var d = _listeners[eventID];
        if (d != null)
        {
            d.Invoke(param);
        }
        else
        {
            // Once every callback of an ID has been removed, its delegate is null, so posting that
            // ID drops the empty entry instead of invoking anything.
            _listeners.Remove(eventID);
        }


    }
    public void RemoveListener(EventID eventID, Action<System.Object> callback)
    {
        if (_listeners.ContainsKey(eventID))
        {
            // Subtracting a callback that was never registered leaves the delegate unchanged.
            // Subtracting the last one leaves null under the key until PostEvent removes it.
            _listeners[eventID] -= callback;
        }
    }

    public void ClearAllListener()
    {
        _listeners.Clear();
    }
}

public static class EventDispatcherExtension
{
    public static void RegisterListener(this MonoBehaviour listener, EventID eventID, Action<System.Object> callback)
    {
        SinglentonMonoBehaviour<EventDispatcher>.instance.RegisterListener(eventID, callback);
    }
    public static void RegisterListener(this MonoBehaviour listener, EventID eventID, ref Action<System.Object> callback)
    {
        SinglentonMonoBehaviour<EventDispatcher>.instance.RegisterListener(eventID, callback);
    }


    public static void PostEvent(this MonoBehaviour listener, EventID eventID, System.Object param)
    {
        SinglentonMonoBehaviour<EventDispatcher>.instance.PostEvent(eventID, param);
    }

    public static void PostEvent(this MonoBehaviour listener, EventID eventID, ref System.Object param)
    {
        SinglentonMonoBehaviour<EventDispatcher>.instance.PostEvent(eventID, param);
    }

    public static void PostEvent(this MonoBehaviour sender, EventID eventID)
    {
        SinglentonMonoBehaviour<EventDispatcher>.instance.PostEvent(eventID);
    }

    public static void RemoveEvent(this MonoBehaviour listener, EventID id, Action<System.Object> callBack)
    {
        SinglentonMonoBehaviour<EventDispatcher>.instance.RemoveListener(id, callBack);
    }
}
