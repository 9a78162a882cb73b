/*
 * Groups values under string keys, kept sorted by key, with one list per key. Add appends to the
 * key's list and creates it on first use. Count counts keys, not values. The indexer also creates
 * a list for an unknown key on read, so looking up a missing key inserts an empty entry and raises
 * Count.
 */
using System.Collections;
using System.Collections.Generic;
using System;

public class MultiMap<V> 
{
    private SortedDictionary<string, List<V>> _dictionary = new SortedDictionary<string, List<V>>();

    public int Count
    {
        get { return _dictionary.Count; }
    }

    public void Add(string key, V value)
    {
        List<V> entries;

        if (_dictionary.TryGetValue(key, out entries))
        {
            entries.Add(value);
        }
        else
        {
            entries = new List<V>();
            entries.Add(value);
            _dictionary[key] = entries;
        }
    }

    #region IEnumerable<V> Members

    /// <summary>
    /// Enumerates the per-key lists in key order, not the individual values.
    /// </summary>
    public IEnumerator GetEnumerator()
    {
        return _dictionary.Values.GetEnumerator();
    }
    #endregion

    public IEnumerable<string> Keys
    {
        get { return _dictionary.Keys; }
    }

    public List<V> this[string key]
    {
        get
        {
            List<V> result;
            if (!_dictionary.TryGetValue(key, out result))
            {
                result = new List<V>();
                _dictionary[key] = result;
            }

            return result;
        }
    }

    public void clear()
    {
        _dictionary.Clear();
    }

    /// <summary>
    /// Walks each list backwards so RemoveAt does not shift entries that are still to be checked.
    /// It removes every equal occurrence, and emptied lists stay behind as keys.
    /// </summary>
    public void Remove(V obj)
    {
        foreach (var d in _dictionary)
        {
            for (int i = d.Value.Count - 1; i >= 0; i--)
            {
                if (d.Value[i].Equals(obj))
                {
                    d.Value.RemoveAt(i);
                }
            }
        }
    }
}
