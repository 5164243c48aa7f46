/*
 * Inspector-editable string key-value store kept as two parallel lists that share indexes, with
 * typed reads for int and float values.
 */
using UnityEngine;
using System.Collections.Generic;

public class KeyValueReferences : MonoBehaviour
{
    public List<string> keys = new List<string>();
    public List<string> values = new List<string>();

    public T GetValue<T>(string key)
    {
        // IndexOf returns the first match, so a repeated key shadows its later entries.
        int index = keys.IndexOf(key);
        if (index == -1)
        {
            return default(T);
        }
        System.Type type = typeof(T);
        // Only int and float are parsed, and any other T returns default; a value that does not
        // parse makes Parse throw.
        if (type == typeof(int))
        {
            return (T)System.Convert.ChangeType(int.Parse(values[index]), typeof(T));
        }
        if (type == typeof(float))
        {
            return (T)System.Convert.ChangeType(float.Parse(values[index]), typeof(T));
        }
        return default(T);
    }

    public void Add(string key, string value)
    {
        keys.Add(key);
        values.Add(value);
    }
}
