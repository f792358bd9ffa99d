// Stand-in for NGUI's EventDelegate (global namespace); not NGUI. A list of callbacks that a
// widget runs when its event happens (a click, a submit, a change, a tween's end).
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback m_callback;

    private EventDelegate(Callback callback) { m_callback = callback; }

    internal void Execute()
    {
        if (m_callback != null) m_callback();
    }

    // Adds the callback unless the list has it already.
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null || callback == null) return null;
        foreach (var d in list)
            if (d != null && Equals(d.m_callback, callback)) return d;
        var added = new EventDelegate(callback);
        list.Add(added);
        return added;
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null || callback == null) return false;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && Equals(list[i].m_callback, callback))
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }

    // Runs every callback of the list; an exception is logged and the others still run.
    internal static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (var d in list.ToArray())
        {
            if (d == null) continue;
            try
            {
                d.Execute();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
