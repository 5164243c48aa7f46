/*
 * Keeps callbacks keyed by an integer index and invokes all of them with a value on request.
 * Registration rejects duplicate indexes and null callbacks with a warning, and removal warns when
 * the index is absent.
 */
using System;
using System.Collections.Generic;

public class GenericCallbackListManager<T> 
{
    /// <summary>
    /// Created lazily on the first AddReceiver, so the other methods handle a null dictionary.
    /// </summary>
    private Dictionary<int, Action<T>> receivers;
    
    public void AddReceiver(int index, Action<T> callback)
    {
        if (receivers == null)
        {
            receivers = new Dictionary<int, Action<T>>();
        }

        // A duplicate index keeps the first callback and ignores the new one.
        if (receivers.ContainsKey(index))
        {
            Log.Warning("instance already registered: {0}", index);
            return;
        }

        if (callback == null)
        {
            Log.Warning("Unable to add receiver with null callback");
            return;
        }

        receivers.Add(index, callback);
    }

    public void RemoveReceiver(int index)
    {
        if (receivers == null || receivers.Count == 0 || !receivers.ContainsKey(index))
        {
            Log.Warning("Unable to remove receiver. already removed or list is empty");
            return;
        }

        receivers.Remove(index);
    }

    public void ExecuteReceiverCallbacks(T newValue)
    {
        if (receivers == null || receivers.Count == 0)
        {
            return;
        }
        
        // Callbacks must not add or remove receivers while this runs, because changing a
        // Dictionary during foreach throws.
        foreach(KeyValuePair<int, Action<T>> entryRef in receivers)
        {
            if (entryRef.Value != null)
            {
                entryRef.Value.Invoke(newValue);
            }
        }
    }
}
